/*
 * Adds a view to a Grid from row, column and span values, converting spans into the exclusive
 * right and bottom edges that Grid.IGridList.Add takes.
 */
using Xamarin.Forms;

namespace NORVARIO.SelfCare.App.Extensions
{
    public static class GridExtensions
    {
        public static void Add(this Grid.IGridList<View> gridList, ViewWithGridPosition v)
        {
            // Example: Column 1 with ColumnSpan 2 gives left 1 and right 3, covering columns 1 and
            // 2.
            gridList.Add(v.View, v.Column, v.ColumnSpan + v.Column, v.Row, v.RowSpan + v.Row);
        }
        public class ViewWithGridPosition
        {
            public ViewWithGridPosition(View view, int row, int column, int rowSpan = 1, int columnSpan = 1)
            {
                View = view;
                Row = row;
                RowSpan = rowSpan;
                Column = column;
                ColumnSpan = columnSpan;
            }

            public View View { get; }
            public int Row { get; }
            public int RowSpan { get; }
            public int Column { get; }
            public int ColumnSpan { get; }
        }
    }
}
