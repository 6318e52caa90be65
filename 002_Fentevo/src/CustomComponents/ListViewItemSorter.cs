using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fentevo.CustomComponents
{
    /// <summary>Assigned to ListView.ListViewItemSorter, so it must implement System.Collections.IComparer.</summary>
    public class ListViewItemSorter : System.Collections.IComparer
    {
        public ListViewItemSorter(ListView listView, int column) => throw new NotImplementedException(); // new ListViewItemSorter(lst, e.Column) on every ColumnClick
        public int Compare(object x, object y) => throw new NotImplementedException();
    }
}
