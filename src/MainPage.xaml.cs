/*
 * Binds the grid to the sample products. As each data row loads, every cell's foreground and
 * background are bound to UnitPrice through PriceToColorConverter, and the converter parameter
 * picks the brush set.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Windows;
using System.Windows.Data;

namespace SLStylingCellsBgFg
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            this.InitializeComponent();
            this.DataContext = Product.GetData();
        }

        private void RadGridViewExample_RowLoaded(object sender, RowLoadedEventArgs e)
        {
            // Only GridViewRow rows get the bindings, and other row kinds raised by this event are
            // skipped.
            if (e.Row is GridViewRow)
            {
                foreach (var cell in e.Row.Cells)
                {
                    // The path resolves against the cell's data context. The parameter string must
                    // match a key in the converter's brush dictionary.
                    Binding b = new Binding("UnitPrice");
                    b.Converter = new PriceToColorConverter();
                    b.ConverterParameter = "Foreground";
                    cell.SetBinding(ForegroundProperty, b);
                    Binding b2 = new Binding("UnitPrice");
                    b2.Converter = new PriceToColorConverter();
                    b2.ConverterParameter = "Background";
                    cell.SetBinding(BackgroundProperty, b2);
                }
            }
        }
    }
}
