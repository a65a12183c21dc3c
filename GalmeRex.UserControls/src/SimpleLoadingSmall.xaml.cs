using System.Windows.Controls;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for SimpleLoadingSmall.xaml
    /// </summary>
    public partial class SimpleLoadingSmall : UserControl
    {
        public SimpleLoadingSmall()
        {
            InitializeComponent();
        }
    }
}
