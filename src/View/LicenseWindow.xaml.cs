using System.Windows;
using System.Windows.Controls;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interfaces;
using XmlConfigurationProvider.TeamPlayerLib.Config;
using XmlConfigurationProvider.TeamPlayerLib.SimpleInjector;

namespace TeamPlayer4.View
{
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
