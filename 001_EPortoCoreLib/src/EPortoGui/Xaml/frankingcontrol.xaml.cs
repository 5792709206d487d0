/*
 * Code-behind for a user control whose only behaviour is to show a fixed message box when the left
 * mouse button is released over its grid.
 */
using System.Windows;
using System.Windows.Controls;
using EPortoGui.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;

namespace EPortoGui.Xaml
{
    /// <summary>
    /// Interaction logic for FrankingControl.xaml
    /// </summary>
    public partial class FrankingControl : UserControl
    {
        public FrankingControl()
        {
            InitializeComponent();
        }

        private void Grid_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MessageBox.Show("adfgdfg");
        }
    }
}
