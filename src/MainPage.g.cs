using System;
using System.Windows;

namespace SLStylingCellsBgFg
{
    /// <summary>
    /// What Silverlight's build generates from MainPage.xaml.
    /// </summary>
    public partial class MainPage
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SLStylingCellsBgFg;component/MainPage.xaml", UriKind.Relative));
        }
    }
}
