using TeamPlayer4.Controller;

namespace TeamPlayer4.Helpers
{
    /// <summary>
    /// Asks the SDK about the serial key for this product's app key. Without a wrapper (in the
    /// designer) no key is valid and no trial time is left.
    /// </summary>
    public class LicenseCheckHelper
    {
        TeamShareWrapper _teamshare;
        uint _appkey;

        public LicenseCheckHelper(TeamShareWrapper teamshare, uint appkey)
        {
            _teamshare = teamshare;
            _appkey = appkey;
        }

        public bool AppVerify(string serial)
        {
            if (_teamshare == null)
            {
                return false;
            }
            return _teamshare.VerifyLicense(_appkey, serial);
        }

        /// <summary>
        /// The user count that the key carries, 0 for a key that the SDK does not accept.
        /// </summary>
        public uint GetMaxUserCount(string serial)
        {
            if (!AppVerify(serial))
            {
                return 0;
            }
            return new Jalvania.LicenseHelper().GetMaxUserCount(serial);
        }

        /// <summary>
        /// Trial time left in seconds.
        /// </summary>
        public int VerifyTimeLeft()
        {
            if (_teamshare == null)
            {
                return 0;
            }
            return _teamshare.GetTrialSecondsLeft(_appkey);
        }

        public int VerifyDaysLeft()
        {
            return VerifyTimeLeft() / (24 * 60 * 60);
        }
    }
}
