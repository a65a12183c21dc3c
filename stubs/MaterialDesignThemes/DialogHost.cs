// Stand-in for MaterialDesignThemes' DialogHost, which NuGet does not serve here: it shows a dialog's content over
// its own content, and completes Show when the dialog closes (CloseDialogCommand, or the session's Close).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

[assembly: System.Windows.Markup.XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    /// <summary>
    /// Closing cannot be cancelled here: DialogClosingEventArgs has no Cancel, so the dialog always
    /// closes once the DialogClosing handlers return. The real DialogHost lets a handler cancel the
    /// close.
    /// </summary>
    public delegate void DialogOpenedEventHandler(object pSender, DialogOpenedEventArgs pEventArgs);

    public class DialogHost : ContentControl
    {
        #region Member Vars

        private static readonly List<DialogHost> _loadedHosts = new List<DialogHost>();
        private static readonly ControlTemplate _template = new ControlTemplate(typeof(DialogHost));
        private DialogSession _session;
        private TaskCompletionSource<object> _result;

        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static readonly DependencyProperty DialogContentProperty = DependencyProperty.Register(nameof(DialogContent), typeof(object), typeof(DialogHost));
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(DialogHost));

        #endregion

        #region Constructors

        static DialogHost()
        {
            FrameworkElementFactory vGrid = new FrameworkElementFactory(typeof(Grid));
            vGrid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            FrameworkElementFactory vOverlay = new FrameworkElementFactory(typeof(Border));
            vOverlay.SetValue(Border.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
            vOverlay.SetBinding(VisibilityProperty, new System.Windows.Data.Binding(nameof(IsOpen)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            FrameworkElementFactory vDialog = new FrameworkElementFactory(typeof(ContentPresenter));
            vDialog.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            vDialog.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            vDialog.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(DialogContentProperty));
            vOverlay.AppendChild(vDialog);
            vGrid.AppendChild(vOverlay);

            _template.VisualTree = vGrid;
        }

        public DialogHost()
        {
            Template = _template;
            Loaded += (pSender, pEventArgs) => _loadedHosts.Add(this);
            Unloaded += (pSender, pEventArgs) => _loadedHosts.Remove(this);
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (pSender, pEventArgs) => Close(pEventArgs.Parameter)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifier is a plain CLR property in this stub, so XAML can give it only a fixed value,
        /// and a binding on it fails. The real DialogHost backs Identifier with a dependency
        /// property.
        /// </summary>
        public object Identifier { get; set; }

        public object DialogContent
        {
            get { return GetValue(DialogContentProperty); }
            set { SetValue(DialogContentProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        public event EventHandler<DialogClosingEventArgs> DialogClosing;

        #endregion

        #region Methods

        public static Task<object> Show(object pContent, object pDialogIdentifier)
        {
            return Show(pContent, pDialogIdentifier, null);
        }

        public static Task<object> Show(object pContent, object pDialogIdentifier, DialogOpenedEventHandler pOpenedEventHandler)
        {
            List<DialogHost> vHosts = _loadedHosts.Where(h => Equals(h.Identifier, pDialogIdentifier)).ToList();
            if (vHosts.Count != 1)
            {
                throw new InvalidOperationException($"{vHosts.Count} loaded DialogHosts have the Identifier {pDialogIdentifier}.");
            }
            return vHosts[0].ShowDialog(pContent, pOpenedEventHandler);
        }

        internal Task<object> ShowDialog(object pContent, DialogOpenedEventHandler pOpenedEventHandler)
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The DialogHost is already open.");
            }
            _result = new TaskCompletionSource<object>();
            _session = new DialogSession(this, pContent);
            DialogContent = pContent;
            IsOpen = true;
            pOpenedEventHandler?.Invoke(this, new DialogOpenedEventArgs(_session));
            return _result.Task;
        }

        internal void Close(object pParameter)
        {
            if (!IsOpen)
            {
                return;
            }
            DialogClosing?.Invoke(this, new DialogClosingEventArgs(_session, pParameter));
            IsOpen = false;
            DialogContent = null;
            _result.TrySetResult(pParameter);
        }

        #endregion
    }

    public static class DialogHostEx
    {
        public static Task<object> ShowDialog(this DialogHost pDialogHost, object pContent)
        {
            return pDialogHost.ShowDialog(pContent, null);
        }
    }

    public class DialogSession
    {
        private readonly DialogHost _owner;

        internal DialogSession(DialogHost pOwner, object pContent)
        {
            _owner = pOwner;
            Content = pContent;
        }

        public object Content { get; }

        public void Close(object pParameter)
        {
            // This stub forwards to whatever dialog the host shows now and does nothing once the
            // host is shut. The real DialogSession throws once its session has ended.
            _owner.Close(pParameter);
        }
    }

    public class DialogOpenedEventArgs : EventArgs
    {
        public DialogOpenedEventArgs(DialogSession pSession)
        {
            Session = pSession;
        }

        public DialogSession Session { get; }
    }

    public class DialogClosingEventArgs : EventArgs
    {
        public DialogClosingEventArgs(DialogSession pSession, object pParameter)
        {
            Session = pSession;
            Parameter = pParameter;
        }

        public DialogSession Session { get; }
        public object Parameter { get; }
    }
}
