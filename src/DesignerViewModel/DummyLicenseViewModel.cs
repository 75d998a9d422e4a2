using TeamPlayer4.Helpers;
using TeamPlayer4.Data;
using TeamPlayer4.Interfaces;

namespace TeamPlayer4.DesignerViewModel
{
    class DummyLicenseViewModel : ILicenseViewModel 
    {
        #region ILicenseViewModel
        public LicenseCheckHelper LicenseCheckHelper
        {
            get { return null; }
        }

        public TeamPlayerSettings TeamPlayerSettings
        {
            get { return null; }
        }

        public bool IsValid
        {
            get { return false; }
            set { }
        }

        public uint MaxUsers
        {
            get { return 6; }
        }

        public string SerialKey 
        {
            get { return "XXXX-XXXX-XXXX-XXXX"; } 
            set { }
        }
        #endregion
    }
}
