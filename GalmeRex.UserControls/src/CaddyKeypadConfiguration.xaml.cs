/*
 * Lets the user pick an action for each of six caddy keypad buttons. A button click calls
 * LaunchDialog, which opens a CaddyKeypadButtonOption on the DialogHostCaddy host with the pressed
 * button's enum value as its DataContext. When that dialog closes, DialogHostCaddy_DialogClosing
 * reads the enum back from the dialog content. It then stores the chosen CaddyKeypadOptionM in the
 * matching property of the CaddyKeypadMV, which must be this control's DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignThemes.Wpf;
using GalmeRex.Models;
using GalmeRex.Models.enums;
using GalmeRex.UserControls.ViewModels;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for CaddyKeypadConfiguration.xaml
    /// </summary>
    public partial class CaddyKeypadConfiguration : UserControl
    {
        #region Constuctors

        public CaddyKeypadConfiguration()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent because DialogHostCaddy is only created by it;
            // every dialog closed on this host arrives here.
            DialogHostCaddy.DialogClosing += DialogHostCaddy_DialogClosing;
        }

        #endregion

        #region Event Handlers

        private void DialogHostCaddy_DialogClosing(object pSender, DialogClosingEventArgs pEventArgs)
        {
            // A dialog closed with no parameter changes nothing; only a non-null parameter is
            // taken as the chosen option.
            if (pEventArgs.Parameter != null)
            {
                CaddyKeypadMV caddyKeypadMV = (CaddyKeypadMV)DataContext;
                // The dialog content carries the button it was opened for, set in LaunchDialog,
                // which is how one shared handler knows which property to set.
                CaddyKeypadButtons button = (CaddyKeypadButtons)((CaddyKeypadButtonOption)pEventArgs.Session.Content).DataContext;

                CaddyKeypadOptionM selectedOption = (CaddyKeypadOptionM)pEventArgs.Parameter;

                // Each of the six buttons maps to the property of the same name; an enum value not
                // listed here leaves the view model unchanged.
                switch (button)
                {
                    case CaddyKeypadButtons.Up:
                        caddyKeypadMV.Up = selectedOption;
                        break;
                    case CaddyKeypadButtons.Down:
                        caddyKeypadMV.Down = selectedOption;
                        break;
                    case CaddyKeypadButtons.Left:
                        caddyKeypadMV.Left = selectedOption;
                        break;
                    case CaddyKeypadButtons.Right:
                        caddyKeypadMV.Right = selectedOption;
                        break;
                    case CaddyKeypadButtons.Mulligan:
                        caddyKeypadMV.Mulligan = selectedOption;
                        break;
                    case CaddyKeypadButtons.Ball:
                        caddyKeypadMV.Ball = selectedOption;
                        break;
                }
            }
        }

        #endregion

        #region Event GUI Handlers

        private void _btnUp_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Up);
        }

        private void _btnDown_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Down);
        }

        private void _btnLeft_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Left);
        }

        private void _btnRight_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Right);
        }

        private void _btnMulligan_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Mulligan);
        }

        private void _btnBall_Click(object sender, RoutedEventArgs e)
        {
            LaunchDialog(CaddyKeypadButtons.Ball);
        }

        #endregion

        #region Methods

        private void LaunchDialog(CaddyKeypadButtons pButton)
        {
            CaddyKeypadMV caddyKeypadMV = (CaddyKeypadMV)DataContext;

            CaddyKeypadButtonOption caddyKeypadButtonOption = new CaddyKeypadButtonOption();
            // The button enum rides on the dialog content so the closing handler can tell which
            // keypad slot the chosen option belongs to.
            caddyKeypadButtonOption.DataContext = pButton;
            DialogHostEx.ShowDialog(DialogHostCaddy, caddyKeypadButtonOption);
        }
        #endregion
    }
}
