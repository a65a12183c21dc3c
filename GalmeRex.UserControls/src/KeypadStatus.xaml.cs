/*
 * Shows keypad button presses as a brief glow and offers a button that asks for settings to be
 * opened. Each fire method passes the name of a brush declared in the control's XAML to
 * AnimateButton. AnimateButton fades that brush's opacity from 0 to 0.5 over half a second. When
 * that finishes, MyStoryboard_Completed fades it back from 0.5 to 0 over one second, a 1.5 second
 * flash in all.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GalmeRex.UserControls
{
    /// <summary>
    /// Interaction logic for KeypadStatus.xaml
    /// </summary>
    public partial class KeypadStatus : UserControl
    {
        #region Constroutors

        public KeypadStatus()
        {
            InitializeComponent();
        }

        #endregion

        #region Event Declarations

        public delegate void OpenSettingsEvent();
        public event OpenSettingsEvent OpenSettings;
        #endregion

        #region Button Fire Animations

        public void Up_Button_Fire()
        {
            AnimateButton("_brushUp");
        }

        public void Down_Button_Fire()
        {
            AnimateButton("_brushDown");
        }

        public void Left_Button_Fire()
        {
            AnimateButton("_brushLeft");
        }

        public void Right_Button_Fire()
        {
            AnimateButton("_brushRight");
        }
        
        public void Mulligan_Button_Fire()
        {
            AnimateButton("_brushMulligan");
        }

        public void Ball_Button_Fire()
        {
            AnimateButton("_brushBall");
        }

        private void AnimateButton(string pControlName)
        {
            DoubleAnimation myDouble = new DoubleAnimation();
            // Starting From 0 means a press during a running flash restarts it from transparent
            // rather than from the current opacity.
            myDouble.From = 0;
            myDouble.To = .5;
            myDouble.Duration = new Duration(TimeSpan.FromSeconds(.5));

            // The name is resolved in this control's namescope when Begin(this) runs, so the
            // string must match an x:Name in the XAML or Begin throws.
            Storyboard.SetTargetName(myDouble, pControlName);
            Storyboard.SetTargetProperty(myDouble, new PropertyPath(Brush.OpacityProperty));

            // Create a storyboard to apply the animation.
            Storyboard myStoryboard = new Storyboard();

            myStoryboard.Children.Add(myDouble);

            // The lambda captures the brush name so the fade-out targets the same brush as the
            // fade-in.
            myStoryboard.Completed += (sender, e) => MyStoryboard_Completed(pControlName);
            myStoryboard.Begin(this);
        }

        private void MyStoryboard_Completed(string pControlName)
        {
            DoubleAnimation myDouble = new DoubleAnimation();
            myDouble.From = .5;
            myDouble.To = 0;
            myDouble.Duration = new Duration(TimeSpan.FromSeconds(1));

            Storyboard.SetTargetName(myDouble, pControlName);
            Storyboard.SetTargetProperty(myDouble, new PropertyPath(Brush.OpacityProperty));

            // Create a storyboard to apply the animation.
            Storyboard myStoryboard = new Storyboard();
            myStoryboard.Children.Add(myDouble);

            myStoryboard.Begin(this);
        }


        #endregion

        #region Events Button Click

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only raises OpenSettings for its listeners; the control itself opens no settings
            // view.
            OpenSettings(); 
        }

        #endregion
    }
}
