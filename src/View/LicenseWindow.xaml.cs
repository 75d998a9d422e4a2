using System.Windows;
using System.Windows.Controls;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interfaces;

namespace TeamPlayer4.View
{
    /// <summary>
    /// Serial key entry and the licence state of a LicenseViewModel.
    /// </summary>
    public partial class LicenseWindow : Window
    {
        public LicenseWindow()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    /// <summary>
    /// Outcome of validating the licence input. None is 0, the default value for the enum.
    /// </summary>
    public enum ValidationErrors
    {
        None = 0,
        /// <summary>
        /// Implicitly 1.
        /// </summary>
        Incomplete
    }
}
