using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using TeamPlayer4.ViewModel;

namespace TeamPlayer4.View
{
    /// <summary>
    /// The main window on an ApplicationViewModel. It shows the share-area window while
    /// configuring, writes a complete start/stop shortcut to the settings and acts on it.
    /// </summary>
    public partial class MainWindow : Window
    {
        ApplicationViewModel _viewmodel;
        ShareAreaWindow _shareareawindow;

        public MainWindow()
        {
            InitializeComponent();

            _viewmodel = (ApplicationViewModel)DataContext;
            _shareareawindow = new ShareAreaWindow();
            _shareareawindow.DataContext = _viewmodel.ShareAreaViewModel;
            _viewmodel.PropertyChanged += viewmodel_PropertyChanged;

            startStopShortcut.SetShortcut(_viewmodel.SettingsViewModel.StartStopShortCut);
            startStopShortcut.OnKeyShortcutChanged += startStopShortcut_OnKeyShortcutChanged;
        }

        private void viewmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsConfiguring")
            {
                if (_viewmodel.IsConfiguring)
                {
                    _shareareawindow.Show();
                }
                else
                {
                    _shareareawindow.Hide();
                }
            }
        }

        private void startStopShortcut_OnKeyShortcutChanged(object sender, KeyShortcutsEventArgs e)
        {
            if (startStopShortcut.CheckValid() == ValidationErrors.None)
            {
                _viewmodel.SettingsViewModel.StartStopKey = e.KeyShortcut.Key;
                _viewmodel.SettingsViewModel.StartStopModifier = e.KeyShortcut.Modifiers;
            }
        }

        /// <summary>
        /// The shortcut is compared as the control stores it: the virtual key, and the modifiers
        /// as WinForms Keys flags.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            SettingsViewModel _settings = _viewmodel.SettingsViewModel;
            if (!_settings.KeyShortcuts)
            {
                return;
            }

            Key _key = (e.Key == Key.System) ? e.SystemKey : e.Key;
            int _modifiers =
                (((Keyboard.Modifiers & ModifierKeys.Alt) != 0) ? (int)System.Windows.Forms.Keys.Alt : 0) |
                (((Keyboard.Modifiers & ModifierKeys.Shift) != 0) ? (int)System.Windows.Forms.Keys.Shift : 0) |
                (((Keyboard.Modifiers & ModifierKeys.Control) != 0) ? (int)System.Windows.Forms.Keys.Control : 0);

            if (KeyInterop.VirtualKeyFromKey(_key) == _settings.StartStopKey && _modifiers == _settings.StartStopModifier)
            {
                SessionViewModel _session = _viewmodel.SessionViewModel;
                ICommand _command = _session.IsStarted ? _session.StopSessionCommand : _session.StartSessionCommand;
                if (_command.CanExecute(null))
                {
                    _command.Execute(null);
                }
            }
        }

        private void Licence_Click(object sender, RoutedEventArgs e)
        {
            LicenseWindow _licensewindow = new LicenseWindow();
            _licensewindow.DataContext = _viewmodel.LicenseViewModel;
            _licensewindow.Owner = this;
            _licensewindow.ShowDialog();
        }
    }
}
