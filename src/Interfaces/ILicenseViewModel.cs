/*
 * Licence state contract: a settable serial key and validity flag, a read-only user limit,
 * settings and check helper.
 */
using TeamPlayer4.Data;
using TeamPlayer4.Helpers;

namespace TeamPlayer4.Interfaces
{
    public interface ILicenseViewModel
    {
        LicenseCheckHelper LicenseCheckHelper { get; }
        TeamPlayerSettings TeamPlayerSettings { get; }
        bool IsValid { get; set; }

        string SerialKey { get; set; }

        uint MaxUsers { get; }
    }
}
