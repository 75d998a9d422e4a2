/*
 * Exposes start and stop session commands plus read-only window state and a started flag.
 */
using System.Windows;
using System.Windows.Input;

namespace TeamPlayer4.Interfaces
{
    public interface ISessionViewModel
    {
        ICommand StopSessionCommand { get; }

        ICommand StartSessionCommand { get; }

        WindowState WindowState { get; }

        bool IsStarted { get; }
    }
}
