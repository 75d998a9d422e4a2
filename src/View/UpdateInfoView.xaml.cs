using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace TeamPlayer4.View
{
    /// <summary>
    /// Tells of a newer version that must be installed; the link opens its download page.
    /// </summary>
    public partial class UpdateInfoView : Window
    {
        public UpdateInfoView()
        {
            InitializeComponent();
        }

        private void DownloadLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
