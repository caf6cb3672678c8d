/*
 * Maps a value to one of three gradient brushes meant for either foreground or background use. A
 * static constructor builds both brush sets once, and all converter instances share them, so one
 * brush object can be handed to many cells. Convert picks the set by the parameter string and the
 * band by whether its number is below 10, from 10 to 19, or 20 and above.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace SLStylingCellsBgFg
{
    public class PriceToColorConverter : IValueConverter
    {
        /// <summary>
        /// Keyed by "Foreground" and "Background". Each entry holds three brushes ordered from the
        /// lowest band to the highest.
        /// </summary>
        static Dictionary<string, LinearGradientBrush[]> brushes;
        /// <summary>
        /// A single generator shared by all instances supplies the number Convert compares.
        /// </summary>
        static Random r = new Random();
        static PriceToColorConverter()
        {
            brushes = new Dictionary<string, LinearGradientBrush[]>();
            GradientStop gs3 = new GradientStop();
            GradientStop gs4 = new GradientStop();
            GradientStopCollection gsc = new GradientStopCollection();

            LinearGradientBrush[] fgb = new LinearGradientBrush[3];
            gs3.Color = Color.FromArgb(255, 150, 0, 0);
            gs3.Offset = 0.0;
            gs4.Color = Color.FromArgb(255, 5, 5, 0);
            gs4.Offset = 1.0;
            gsc.Add(gs3);
            gsc.Add(gs4);
            fgb[0] = new LinearGradientBrush(gsc, 90);
            // Each brush gets a new collection and new stops, so no stop or collection is shared
            // between brushes.
            gsc = new GradientStopCollection();

            gs3 = new GradientStop();
            gs4 = new GradientStop();
            gs3.Color = Color.FromArgb(255, 180, 160, 0);
            gs3.Offset = 0.0;
            gsc.Add(gs3);
            gs4.Color = Color.FromArgb(255, 60, 30, 0);
            gs4.Offset = 1.0;
            gsc.Add(gs4);
            fgb[1] = new LinearGradientBrush(gsc, 90);
            gsc = new GradientStopCollection();

            gs3 = new GradientStop();
            gs4 = new GradientStop();
            gs3.Color = Color.FromArgb(255, 210, 50, 0);
            gs3.Offset = 0.0;
            gsc.Add(gs3);
            gs4.Color = Color.FromArgb(255, 100, 60, 0);
            gs4.Offset = 1.0;
            gsc.Add(gs4);
            fgb[2] = new LinearGradientBrush(gsc, 90);
            brushes.Add("Foreground", fgb);

            // Background colors use alpha 100 out of 255, so they are partly transparent, while
            // the foreground colors are opaque.
            LinearGradientBrush[] bgb = new LinearGradientBrush[3];
            gsc = new GradientStopCollection();
            gs3 = new GradientStop();
            gs4 = new GradientStop();
            gs3.Color = Color.FromArgb(100, 24, 255, 0);
            gs3.Offset = 0.0;
            gsc.Add(gs3);
            gs4.Color = Color.FromArgb(100, 10, 100, 0);
            gs4.Offset = 1.0;
            gsc.Add(gs4);
            bgb[0] = new LinearGradientBrush(gsc, 90);

            gs3 = new GradientStop();
            gs4 = new GradientStop();
            gsc = new GradientStopCollection();
            gs3.Color = Color.FromArgb(100, 255, 250, 20);
            gs3.Offset = 0.0;
            gsc.Add(gs3);
            gs4.Color = Color.FromArgb(100, 137, 115, 20);
            gs4.Offset = 1.0;
            gsc.Add(gs4);
            bgb[1] = new LinearGradientBrush(gsc, 90);

            gsc = new GradientStopCollection();
            gs3 = new GradientStop();
            gs4 = new GradientStop();
            gs3.Color = Color.FromArgb(100, 255, 62, 30);
            gs3.Offset = 0.0;
            gsc.Add(gs3);
            gs4.Color = Color.FromArgb(100, 100, 26, 30);
            gs4.Offset = 1.0;
            gsc.Add(gs4);
            bgb[2] = new LinearGradientBrush(gsc, 90);

            brushes.Add("Background", bgb);
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws unless value is a boxed decimal. Its result is then replaced by a
            // random whole number from 0 to 29, so the chosen band does not follow the bound
            // price.
            decimal price = (decimal)value;               
            price = r.Next(0,30);

            // A parameter other than "Foreground" or "Background" makes the lookups below throw
            // KeyNotFoundException, and a null parameter throws here.
            string brushKind = parameter.ToString();

            LinearGradientBrush currentBrush = null;
            // For example, a draw of 15 fails this test, falls into the middle band, and returns
            // index 1 of the chosen set.
            if (price < 10)
            {
                currentBrush = brushes[brushKind][0];
            }
            else if (price >= 10 && price < 20)
            {
                currentBrush = brushes[brushKind][1];
            }
            else
            {
                currentBrush = brushes[brushKind][2];
            }

            return currentBrush;
        }

        /// <summary>
        /// This always throws, so the converter only works in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
