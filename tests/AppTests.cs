/*
 * xUnit tests that start App and check the grid on MainPage. They also check that an exception
 * thrown by a Startup handler reaches standard error as a script that throws a browser Error, and
 * they check PriceToColorConverter's brushes and failures. Each test makes its own App or
 * converter, and FirstColor reads a brush's first gradient stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Xunit;

// The tests share Application, Deployment's dispatcher and standard error.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SLStylingCellsBgFg.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartedPageShowsTheProductsInBandedCells()
        {
            App app = new App();
            app.Start();

            MainPage page = Assert.IsType<MainPage>(app.RootVisual);
            RadGridView grid = (RadGridView)page.FindName("RadGridViewExample");
            GridViewRowItem header = grid.Rows[0];
            // Row 0 is the header: a GridViewRowItem but not a GridViewRow, with the column names
            // as values and no foreground.
            Assert.IsNotType<GridViewRow>(header);
            Assert.Equal(new object[] { "ProductName", "QuantityPerUnit", "UnitsOnOrder", "UnitPrice" }, header.Cells.Select(cell => cell.Value));
            Assert.All(header.Cells, cell => Assert.Null(cell.Foreground));
            // One header row plus 20 product rows.
            Assert.Equal(21, grid.Rows.Count);
            // Row 8 holds product 7, since the header shifts the products down by one.
            Assert.Equal(new object[] { "ProductName7", 7, 7, 700m }, grid.Rows[8].Cells.Select(cell => cell.Value));
            List<GridViewCell> productCells = grid.Rows.Skip(1).SelectMany(row => row.Cells).ToList();
            Assert.All(productCells, cell => Assert.Equal(255, FirstColor(cell.Foreground).A));
            Assert.All(productCells, cell => Assert.Equal(100, FirstColor(cell.Background).A));
            // Brush has no Equals override, so Distinct counts instances: all product cells share
            // three foreground brushes.
            Assert.Equal(3, productCells.Select(cell => cell.Foreground).Distinct().Count());
        }

        [Fact]
        public void ErrorWhileStartingIsReportedToThePage()
        {
            App app = new App();
            // The message holds double quotes and a CRLF so the test can see how both are escaped
            // in the script.
            app.Startup += (sender, e) => { throw new InvalidOperationException("no \"page\"\r\nhere"); };
            TextWriter standardError = Console.Error;
            StringWriter written = new StringWriter();
            Console.SetError(written);
            try
            {
                app.Start();
            }
            finally
            {
                Console.SetError(standardError);
            }

            string script = written.ToString().Trim();
            // The double quotes became single quotes, and the CRLF became the two characters \n
            // inside the script's string literal.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application no 'page'\\nhere", script);
            // The script carries the stack trace, which names this test because the throwing
            // lambda is defined in it.
            Assert.Contains(nameof(this.ErrorWhileStartingIsReportedToThePage), script);
            Assert.EndsWith("\");", script);
        }

        [Fact]
        public void ConverterHandsOutThreeSharedBrushesOfEachKind()
        {
            PriceToColorConverter converter = new PriceToColorConverter();
            foreach (KeyValuePair<string, byte> kind in new Dictionary<string, byte> { { "Foreground", 255 }, { "Background", 100 } })
            {
                // 300 calls with one price give exactly three instances, so the brush is not
                // chosen from the price alone.
                List<object> brushes = Enumerable.Range(0, 300).Select(i => converter.Convert(1m, typeof(Brush), kind.Key, null)).Distinct().ToList();

                Assert.Equal(3, brushes.Count);
                Assert.All(brushes, brush => Assert.Equal(kind.Value, FirstColor((Brush)brush).A));
            }
        }

        [Fact]
        public void ConverterRejectsWhatItCannotBand()
        {
            PriceToColorConverter converter = new PriceToColorConverter();

            // An int price fails the cast, an unknown kind has no entry, a null kind throws, and
            // ConvertBack is not supported.
            Assert.Throws<InvalidCastException>(() => converter.Convert(5, typeof(Brush), "Foreground", null));
            Assert.Throws<KeyNotFoundException>(() => converter.Convert(5m, typeof(Brush), "Border", null));
            Assert.Throws<NullReferenceException>(() => converter.Convert(5m, typeof(Brush), null, null));
            Assert.Throws<NotSupportedException>(() => converter.ConvertBack(null, typeof(decimal), "Foreground", null));
        }

        private static Color FirstColor(Brush brush)
        {
            return ((LinearGradientBrush)brush).GradientStops[0].Color;
        }
    }
}
