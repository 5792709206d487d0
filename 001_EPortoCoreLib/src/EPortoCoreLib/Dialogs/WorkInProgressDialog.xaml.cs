/*
 * A window with no logic of its own beyond loading its XAML layout; any behaviour it shows comes
 * from that layout.
 */
using System.Windows;
using System.Windows.Controls;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Exceptions;
using EPortoCoreLib.Classes.Updater;
using System.Windows.Threading;

namespace EPortoCoreLib.Dialogs
{
    /// <summary>
    /// Interaction logic for WorkInProgressDialog.xaml
    /// </summary>
    public partial class WorkInProgressDialog : Window
    {
        public WorkInProgressDialog()
        {
            this.InitializeComponent();
        }
    }
}
