/*
 * A toggle button control that keeps its own on/off flag and shows it on the inner button as an ON
 * or OFF label with a green or coral background. Clicks flip the flag through IsChecked, so clicks
 * and code assignments share one path that repaints and raises CheckedChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DPHwMonitoringWPF
{
    public partial class ButtonOnOff : UserControl
    {
        #region Members

        private bool _checked;

        #endregion

        #region Constructor

        public ButtonOnOff()
        {
            InitializeComponent();
            SetCheck(false);
        }

        #endregion

        #region Properties

        public bool IsChecked
        {
            get => _checked;
            set => SetCheck(value);
        }

        #endregion

        #region Events

        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged()
        {
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raises CheckedChanged on every call, even when the value is unchanged; the constructor's
        /// call runs before any handler can subscribe.
        /// </summary>
        private void SetCheck(bool value)
        {
            _checked = value;
            this.button.Content = value ? "ON" : "OFF";
            this.button.Background = value ? System.Windows.Media.Brushes.LightGreen : System.Windows.Media.Brushes.LightCoral;
            OnCheckedChanged();
        }

        #endregion

        private void button_Click(object sender, RoutedEventArgs e)
        {
            IsChecked=!IsChecked;
        }
    }
}
