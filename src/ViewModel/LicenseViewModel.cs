using System;
using System.Linq;
using TeamPlayer4.Helpers;
using System.Windows.Input;

using TeamPlayer4.Interfaces;

namespace TeamPlayer4.ViewModel
{
    public class LicenseViewModel : ViewModelEntity, ILicenseViewModel
    {
        private TeamPlayer4.Data.TeamPlayerSettings _settings;
        TeamPlayer4.Helpers.LicenseCheckHelper _licensecheckhelper;
        
        public ICommand GoToTP4InfoCommand
        {
            get
            {
                return new Command(DoGoToTP4InfoCommand);
            }
        }
        void DoGoToTP4InfoCommand()
        {
            Uri Url = new Uri("https://www.vendor.example/products_teamplayer.html");
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Url.AbsoluteUri));
        }
        

        public LicenseCheckHelper LicenseCheckHelper
        {
            get { return _licensecheckhelper; }
        }

        public TeamPlayer4.Data.TeamPlayerSettings TeamPlayerSettings
        {
            get
            {
                return _settings;
            }
        }

        uint _maxusers;
        public uint MaxUsers
        {
            get
            {
                if (_settings == null || _licensecheckhelper == null)
                {
                    return _maxusers;
                }
                _maxusers = _licensecheckhelper.GetMaxUserCount(_settings.SerialKey);
                return _maxusers;
            }
        }

        public bool IsInTrial
        {
            get
            {
                return (_licensecheckhelper.VerifyTimeLeft() > 0);
            }
        }

        bool _isvalid = false;
        public bool IsValid
        {
            get
            {
                return _isvalid ;

            }
            set
            {
                if (value != _isvalid)
                {
                    _isvalid = value;
                    NotifyPropertyChanged("IsValid");
                }
                   
            }
		}

        public string SerialKey
        {
            get
            {
                return _settings.SerialKey;
            }
            set
            {
                if (value != _settings.SerialKey)
                {
                    _settings.SerialKey = value;
                    _settings.Connections = (int) Math.Max(1, _licensecheckhelper.GetMaxUserCount(SerialKey));
                    _settings.Save();
                    IsValid = _licensecheckhelper.AppVerify(SerialKey);
                    NotifyPropertyChanged("SerialKey");
                    NotifyPropertyChanged("LicenseStatus");
                }
            }
        }

        public string LicenseStatus
        {
            get
            {
                if ("" == SerialKey)
                {
                    return "Trial " + DaysLeft + " days left";
                }
                return "Registered";
            }
        }

        private int DaysLeft
        {
            get
            {
                return _licensecheckhelper.VerifyDaysLeft();
            }
        }


        public LicenseViewModel(TeamPlayer4.Data.TeamPlayerSettings settings, LicenseCheckHelper licensecheckhelper)
        {
            _settings = settings;
            _licensecheckhelper = licensecheckhelper;
            IsValid = _licensecheckhelper.AppVerify(SerialKey);
        }
    }
}
