using System.Windows;

namespace TeamPlayer4
{
    /// <summary>
    /// The running program; the view models tell it from a designer host by Application.Current.
    /// </summary>
    public partial class App : Application
    {
    }
}
