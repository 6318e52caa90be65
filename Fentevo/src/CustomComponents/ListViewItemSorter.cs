using System;
using System.Windows.Forms;

namespace Fentevo.CustomComponents
{
    /// <summary>
    /// Sorts a ListView by the clicked column. A second click on the same column reverses the
    /// order. Texts that are both numbers compare as numbers.
    /// </summary>
    public class ListViewItemSorter : System.Collections.IComparer
    {
        private readonly int column;
        private readonly bool descending;

        public ListViewItemSorter(ListView listView, int column)
        {
            this.column = column;
            ListViewItemSorter previous = listView.ListViewItemSorter as ListViewItemSorter;
            descending = previous != null && previous.column == column && !previous.descending;
        }

        public int Compare(object x, object y)
        {
            string textX = ((ListViewItem)x).SubItems[column].Text;
            string textY = ((ListViewItem)y).SubItems[column].Text;
            int result;
            if (decimal.TryParse(textX, out decimal numberX) && decimal.TryParse(textY, out decimal numberY))
                result = numberX.CompareTo(numberY);
            else
                result = string.Compare(textX, textY, StringComparison.CurrentCulture);
            return descending ? -result : result;
        }
    }
}
