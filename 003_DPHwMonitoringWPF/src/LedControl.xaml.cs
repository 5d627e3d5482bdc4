/*
 * Shows a small LED icon whose image follows the State dependency property. The property is
 * registered with a change callback, so any assignment, including from bindings or styles, reaches
 * UpdateLedImage, which picks one of three application resource icons. The constructor calls it
 * once because the default Off value raises no change callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DPHwMonitoringWPF
{
    public partial class LedControl : UserControl
    {
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            nameof(State), typeof(LedState), typeof(LedControl),
            new PropertyMetadata(LedState.Off, OnStateChanged));

        public enum LedState { Off, On, Blinking }

        public LedControl()
        {
            InitializeComponent();
            UpdateLedImage();
        }

        public LedState State
        {
            get { return (LedState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LedControl control = (LedControl)d;
            control.UpdateLedImage();
        }

        /// <summary>
        /// Each call builds a new BitmapImage from a pack URI, so the three icon files must be
        /// present as resources of the application.
        /// </summary>
        private void UpdateLedImage()
        {
            switch (State)
            {
                case LedState.Off:
                    imageLed.Source = new BitmapImage(new Uri("pack://application:,,,/16x16_gray.ico"));
                    break;
                case LedState.On:
                    imageLed.Source = new BitmapImage(new Uri("pack://application:,,,/16x16_red.ico"));
                    break;
                case LedState.Blinking:
                    imageLed.Source = new BitmapImage(new Uri("pack://application:,,,/16x16_green.ico"));
                    break;
            }
        }
    }
}
