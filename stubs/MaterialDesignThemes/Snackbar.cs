// Stand-in for MaterialDesignThemes' Snackbar, SnackbarMessageQueue and the MessageQueue markup extension, which
// NuGet does not serve here: a message enqueued from any thread shows in the Snackbar for a few seconds.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf
{
    public class Snackbar : ContentControl
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(nameof(MessageQueue), typeof(SnackbarMessageQueue), typeof(Snackbar),
            new PropertyMetadata((pSender, pEventArgs) => ((SnackbarMessageQueue)pEventArgs.NewValue).Snackbar = (Snackbar)pSender));

        private readonly DispatcherTimer _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(3) };

        public Snackbar()
        {
            Visibility = Visibility.Collapsed;
            _timer.Tick += (pSender, pEventArgs) => { _timer.Stop(); Visibility = Visibility.Collapsed; };
        }

        public SnackbarMessageQueue MessageQueue
        {
            get { return (SnackbarMessageQueue)GetValue(MessageQueueProperty); }
            set { SetValue(MessageQueueProperty, value); }
        }

        internal void ShowMessage(object pContent)
        {
            Content = pContent;
            Visibility = Visibility.Visible;
            _timer.Stop();
            _timer.Start();
        }
    }

    public class SnackbarMessageQueue
    {
        internal Snackbar Snackbar { get; set; }

        public void Enqueue(object pContent, bool pNeverConsiderDuplicate)
        {
            // Each message replaces the one on screen and restarts the three seconds, and
            // pNeverConsiderDuplicate is ignored. The real queue shows messages one after another
            // and can drop duplicates.
            Snackbar?.Dispatcher.BeginInvoke(new Action(() => Snackbar.ShowMessage(pContent)));
        }
    }

    [MarkupExtensionReturnType(typeof(SnackbarMessageQueue))]
    public class MessageQueueExtension : MarkupExtension
    {
        public override object ProvideValue(IServiceProvider pServiceProvider)
        {
            return new SnackbarMessageQueue();
        }
    }
}
