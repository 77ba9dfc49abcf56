using System;
using System.Collections;
using System.Windows.Forms;

namespace SynoLin
{
    /// <summary> Compares one field of two listview items. </summary>
    public class ItemComparer : IComparer
    {
        /// <summary> Gets or sets the index of the column to which the comparer is applied. </summary>
        public int Column { get; set; }
        /// <summary> Gets or sets the sort order. </summary>
        public SortOrder Order { get; set; }

        /// <summary> Public Constructor </summary>
        /// <param name="colIndex"> Column to perform the sort on. </param>
        public ItemComparer(int colIndex)
        {
            Column = colIndex;
            // With None the comparer is still used, and any order other than Descending sorts
            // ascending.
            Order = SortOrder.None;
        }
        /// <summary> Compares the two rows. </summary>
        /// <param name="a"> List-item to compare </param>
        /// <param name="b"> List-item to compare </param>
        /// <returns> Returns which of the two items is greater. </returns>
        public int Compare(object a, object b)
        {
            int compareResult;
            // Anything that is not a ListViewItem becomes null here, so it ties with other such
            // values and sorts before real rows.
            var listviewItemX = a as ListViewItem;
            var listviewItemY = b as ListViewItem;

            if (listviewItemX == null && listviewItemY == null)
            {
                return 0;
            }
            else if (listviewItemX == null)
            {
                // If x is null and y is not null, y is greater.
                return -1;
            }
            else if (listviewItemY == null)
            {
                // If x is not null and y is null, x is greater.
                return 1;
            }

            // Compare the two items.
            if (Equals(listviewItemX, listviewItemY))
            {
                return 0;
            }

            // Column must be below each row's sub-item count, or the indexer throws. The
            // comparison is textual and culture-sensitive, so "10" sorts before "9".
            compareResult = String.Compare(listviewItemX.SubItems[Column].Text, listviewItemY.SubItems[Column].Text);

            // Flipping the sign reverses the order. For example, -1 becomes 1.
            if (Order == SortOrder.Descending)
            {
                // Invert the value returned by String.Compare.
                compareResult *= -1;
            }

            return compareResult;
        }
    }
}
