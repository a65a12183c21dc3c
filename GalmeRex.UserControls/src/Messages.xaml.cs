/*
 * Code-behind for the message list. Each row's remove button carries its Message as its
 * DataContext, and the click passes that Message to the MessagesMV bound to this control.
 */
using System.Windows;
using System.Windows.Controls;
using GalmeRex.Models.API;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for Messages.xaml
    /// </summary>
    public partial class Messages : UserControl
    {
        public Messages()
        {
            InitializeComponent();
        }

        private void _btnRemove_Click(object sender, RoutedEventArgs e)
        {
            ((MessagesMV)DataContext).Remove((Message)((Button)sender).DataContext);
        }
    }
}
