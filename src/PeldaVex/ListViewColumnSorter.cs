/*
 * Sorts ListView rows by the text of one column. ColumnClick records the clicked column and
 * direction on the sorter the list holds, then re-sorts the list, which calls Compare on pairs of
 * rows.
 */
using System.Collections;

namespace PeldaVex
{
    /// <summary>
    /// ListViewの項目を列の文字列で並べ替える。
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int SortColumn;
        private SortOrder Order = SortOrder.None;

        public int Compare(object x, object y)
        {
            // Before any column click the order is None, so every pair compares equal.
            if (Order == SortOrder.None) return 0;

            var result = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text,
                                        ((ListViewItem)y).SubItems[SortColumn].Text);
            // Descending negates the string comparison, which reverses the order.
            return Order == SortOrder.Ascending ? result : -result;
        }

        /// <summary>
        /// 列ヘッダーのクリックで並べ替える。同じ列なら昇順と降順を入れ替える。
        /// </summary>
        public static void ColumnClick(ListView listView, ColumnClickEventArgs e, ListViewColumnSorter sorter)
        {
            // A second click on the ascending column flips to descending; any other click,
            // including a third on that same column, restarts ascending on the clicked column.
            if (e.Column == sorter.SortColumn && sorter.Order == SortOrder.Ascending)
            {
                sorter.Order = SortOrder.Descending;
            }
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }

            listView.Sort();
        }
    }
}
