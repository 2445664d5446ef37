using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace yFT1VWBWNUXFAJkMELI
{
    /// <summary>
    /// Sorter implementation used to sort media files by folder.
    /// </summary>
    internal sealed class MediaFileFolderComparer : IComparer<MediaAnalyzerCore.MediaFile>
    {
        /// <summary>
        /// The current sort order.
        /// </summary>
        private readonly SortOrder sortOrder;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="order">The sort order to use.</param>
        public MediaFileFolderComparer(SortOrder order)
        {
            sortOrder = order;
        }

        /// <summary>
        /// Compares two media files.
        /// </summary>
        /// <param name="x">Media file to compare.</param>
        /// <param name="y">File to compare against.</param>
        /// <returns>Comparison value.</returns>
        public int Compare(MediaAnalyzerCore.MediaFile x, MediaAnalyzerCore.MediaFile y)
        {
            // A missing file raises an error instead of being placed at either end of the list.
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Ordinal, case-insensitive comparison, so "Cam1" and "cam1" group together regardless
            // of culture. A null folder name sorts before any non-null name, and two nulls compare
            // equal.
            int result = string.Compare(x.FileParentFolder, y.FileParentFolder, StringComparison.OrdinalIgnoreCase);

            // Only Descending reverses the result. Ascending and None both keep ascending order.
            if (sortOrder == SortOrder.Descending)
            {
                result *= -1;
            }

            return result;
        }
    }
}
