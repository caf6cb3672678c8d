/*
 * Starts App as the plug-in would, finds the grid named RadGridViewExample on the root visual and
 * prints one line per row, with cells joined by " | ". A cell with no foreground, such as a
 * header, shows only its value; a styled cell also shows the first gradient colour of its
 * foreground and background.
 */
using System;
using System.Linq;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace SLStylingCellsBgFg
{
    /// <summary>
    /// Does the browser plug-in's part: creates App, starts it, and prints the grid on its page.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            App app = new App();
            app.Start();
            RadGridView grid = (RadGridView)app.RootVisual.FindName("RadGridViewExample");
            foreach (GridViewRowItem row in grid.Rows)
            {
                Console.WriteLine(string.Join(" | ", row.Cells.Select(Describe)));
            }
        }

        private static string Describe(GridViewCell cell)
        {
            if (cell.Foreground == null)
            {
                // 39 is the width of a styled cell: 13, plus 4 for " fg ", plus 9 for #AARRGGBB,
                // plus 4, plus 9, so the columns line up.
                return string.Format("{0,-39}", cell.Value);
            }
            return string.Format("{0,-13} fg {1} bg {2}", cell.Value, FirstColor(cell.Foreground), FirstColor(cell.Background));
        }

        private static Color FirstColor(Brush brush)
        {
            return ((LinearGradientBrush)brush).GradientStops[0].Color;
        }
    }
}
