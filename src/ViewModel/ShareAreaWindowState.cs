using System.Windows;
using System.Windows.Controls;
using TeamPlayer4.Commands;
using TeamPlayer4.Connecting;
using TeamPlayer4.Data;
using TeamPlayer4.Fileversenden;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interaction;
using TeamPlayer4.Interfaces;
using TeamPlayer4.Properties;
using TeamPlayer4.View;
using TeamPlayerLib.Communication;
using TeamPlayerLib.Communication.Interfaces;
using TeamPlayerLib.Communication.Tcp;
using TeamPlayerLib.CommunicationMessages;
using TeamPlayerLib.ComponentEvents;
using TeamPlayerLib.Data;
using TeamPlayerLib.Dependencies;
using TeamPlayerLib.Environment;
using TeamPlayerLib.Files;
using TeamPlayerLib.Files.Interfaces;
using TeamPlayerLib.Logging;
using TeamPlayerLib.Security;
using TeamPlayerLib.Security.Interfaces;
using TeamPlayerLib.Session;
using XmlConfigurationProvider.TeamPlayerLib.Config;
using XmlConfigurationProvider.TeamPlayerLib.SimpleInjector;

namespace TeamPlayer4.ViewModel
{
    /// <summary>
    /// Window states for the shared area. There are only two: this enum has no minimized value,
    /// unlike WPF's WindowState.
    /// </summary>
    public enum ShareAreaWindowState
    {
        /// <summary>
        /// Normal is 0, so an unassigned field of this type defaults to Normal.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Implicitly 1. The trailing comma is allowed and changes nothing.
        /// </summary>
        Maximized,
    }

}
