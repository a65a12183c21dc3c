// Stand-in for MaterialDesignThemes' PackIcon, which NuGet does not serve here: each kind the XAML names is drawn
// as a text symbol.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Alert,
        Close,
        CloudCheck,
        CloudOffOutline,
        Delete,
        Pause,
        Play,
        Plus,
        Refresh,
        Settings,
        WindowMinimize
    }

    public class PackIcon : TextBlock
    {
        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(nameof(Kind), typeof(PackIconKind), typeof(PackIcon),
            new PropertyMetadata((PackIconKind)(-1), (pSender, pEventArgs) => ((PackIcon)pSender).Text = Symbol((PackIconKind)pEventArgs.NewValue)));

        public PackIconKind Kind
        {
            get { return (PackIconKind)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        private static string Symbol(PackIconKind pKind)
        {
            switch (pKind)
            {
                case PackIconKind.Alert: return "\u26A0";
                case PackIconKind.Close: return "\u2715";
                case PackIconKind.CloudCheck: return "\u2601\u2713";
                case PackIconKind.CloudOffOutline: return "\u2601\u2717";
                case PackIconKind.Delete: return "\u2716";
                case PackIconKind.Pause: return "\u23F8";
                case PackIconKind.Play: return "\u25B6";
                case PackIconKind.Plus: return "+";
                case PackIconKind.Refresh: return "\u21BB";
                case PackIconKind.Settings: return "\u2699";
                // WindowMinimize and any value outside the listed kinds show a dash here. The real
                // PackIcon draws each kind from its own path geometry.
                default: return "\u2013";
            }
        }
    }
}
