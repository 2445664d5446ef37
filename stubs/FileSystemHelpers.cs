// Stand-in for the file system helpers of the product's shared library.
using System.IO;

namespace FileSystemHelpers
{
    public static class DirectoryUtils
    {
        /// <summary>True for a non-empty, rooted path with no invalid path characters.</summary>
        public static bool IsValidPath(string path)
        {
            return !string.IsNullOrWhiteSpace(path) &&
                path.IndexOfAny(Path.GetInvalidPathChars()) < 0 &&
                Path.IsPathRooted(path);
        }
    }
}
