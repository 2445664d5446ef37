// Stand-in for the product's hidden string and image-key tables. The product hides these
// strings from a reader; they are not decoded here. Each lookup returns a placeholder.
using System.Globalization;

namespace Resources
{
    public static class StringLookup
    {
        /// <summary>Placeholder: the id as invariant text.</summary>
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace WebCamMonitor
{
    public static class StringTable
    {
        /// <summary>Placeholder: the id as invariant text.</summary>
        public static string Get(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }

    public static class DesignerStrings
    {
        /// <summary>The default, empty string, as the name says.</summary>
        public static string Default()
        {
            return string.Empty;
        }
    }
}

namespace QkVRWS40iK5O3Ghdv4R
{
    public static class ImageKeys
    {
        /// <summary>Placeholder: the accessor's own name.</summary>
        public static string S4dkK8Op6L()
        {
            return nameof(S4dkK8Op6L);
        }

        /// <summary>The empty key, as the name says.</summary>
        public static string Empty()
        {
            return string.Empty;
        }
    }
}
