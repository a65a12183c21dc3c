using System.Windows.Controls;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for CaddyKeypadButtonOption.xaml: choosing an option closes the dialog with it.
    /// </summary>
    public partial class CaddyKeypadButtonOption : UserControl
    {
        public CaddyKeypadButtonOption()
        {
            InitializeComponent();
        }
    }
}
