using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

using TeamPlayer4.ViewModel;

namespace TeamPlayer4.View
{
    /// <summary>
    /// The area that pointers are clipped to, held by its top and bottom bars.
    /// </summary>
    public partial class ShareAreaWindow : Window
    {
        public ShareAreaWindow()
        {
            InitializeComponent();
        }

        private void Bar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                WindowState = (WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
            }
            else
            {
                DragMove();
            }
        }

        /// <summary>
        /// A maximized window covers its screen; the screen's bounds go to the view model in the
        /// same 96-DPI units as Left and Top, before the state that selects them.
        /// </summary>
        private void Window_StateChanged(object sender, System.EventArgs e)
        {
            ShareAreaViewModel _viewmodel = (ShareAreaViewModel)DataContext;
            if (WindowState == WindowState.Maximized)
            {
                System.Drawing.Rectangle _screen = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(this).Handle).Bounds;
                Matrix _todip = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
                Point _topleft = _todip.Transform(new Point(_screen.Left, _screen.Top));
                Point _size = _todip.Transform(new Point(_screen.Width, _screen.Height));
                _viewmodel.MaximizedRectangle = new System.Drawing.Rectangle((int)_topleft.X, (int)_topleft.Y, (int)_size.X, (int)_size.Y);
                _viewmodel.WindowState = ShareAreaWindowState.Maximized;
            }
            else
            {
                _viewmodel.WindowState = ShareAreaWindowState.Normal;
            }
        }
    }
}
