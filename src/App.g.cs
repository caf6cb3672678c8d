using System;
using System.Windows;

namespace SLStylingCellsBgFg
{
    /// <summary>
    /// What Silverlight's build generates from App.xaml.
    /// </summary>
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SLStylingCellsBgFg;component/App.xaml", UriKind.Relative));
        }
    }
}
