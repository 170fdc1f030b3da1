/*
 * Code-behind for the root page; it only loads its XAML.
 */
using System.Windows.Controls;
using GalaSoft.MvvmLight;

namespace MyPictureViewer
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
