// Stand-in for Telerik's RadGridView for Silverlight, which no registry serves. It lays items out
// as a grid does, a column for each public property of the items, but draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = new DependencyProperty();

        private List<GridViewRowItem> rows;

        public event EventHandler<RowLoadedEventArgs> RowLoaded;

        /// <summary>
        /// ItemsSource has only a getter in this stub, unlike Telerik's control, where it can also
        /// be set.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
        }

        // The header row, then a GridViewRow for each item; made, and RowLoaded raised, when first read.
        public IList<GridViewRowItem> Rows
        {
            get
            {
                if (this.rows == null)
                {
                    List<object> items = this.ItemsSource.Cast<object>().ToList();
                    PropertyInfo[] columns = items.Count == 0 ? new PropertyInfo[0] : items[0].GetType().GetProperties();
                    this.rows = new List<GridViewRowItem>();
                    this.AddRow(new GridViewRowItem(), columns.Select(column => (object)column.Name));
                    foreach (object item in items)
                    {
                        this.AddRow(new GridViewRow { DataContext = item }, columns.Select(column => column.GetValue(item)));
                    }
                }
                return this.rows;
            }
        }

        private void AddRow(GridViewRowItem row, IEnumerable<object> values)
        {
            row.Parent = this;
            foreach (object value in values)
            {
                row.Cells.Add(new GridViewCell { Parent = row, Value = value });
            }
            this.rows.Add(row);
            // RowLoaded fires here once for each row, when Rows is first read, not as rows are
            // shown on screen as in Telerik's grid.
            this.RowLoaded?.Invoke(this, new RowLoadedEventArgs { Row = row });
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRowItem : Control
    {
        public IList<GridViewCell> Cells { get; } = new List<GridViewCell>();
    }

    public class GridViewRow : GridViewRowItem
    {
    }

    public class GridViewCell : Control
    {
        public object Value { get; set; }
    }

    public class RowLoadedEventArgs : EventArgs
    {
        public GridViewRowItem Row { get; internal set; }
    }
}
