using System;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interfaces;

namespace TeamPlayer4.ViewModel
{
    public class UpdateViewModel : ViewModelEntity, IUpdateViewModel
    {
        private Version m_version;
        private string m_info;
        private string m_downloadlink;

        public Version Version
        {
            get
            {
                return m_version;
            }

            set
            {
                if (value != m_version)
                {
                    m_version = value;
                    NotifyPropertyChanged("Version");
                }
            }
        }

        public string Info
        {
            get
            {
                return m_info;
            }

            set
            {
                if (value != m_info)
                {
                    m_info = value;
                    NotifyPropertyChanged("Info");
                }
            }
        }

        public string DownloadLink
        {
            get
            {
                return m_downloadlink;
            }

            set
            {
                if (value != m_downloadlink)
                {
                    m_downloadlink = value;
                    NotifyPropertyChanged("DownloadLink");
                }
            }
        }

        public UpdateViewModel (ApplicationVersionInfo info)
        {
            Version = info.NewVersion;
            DownloadLink = info.DownloadLink;
            Info = info.Info;
        }


    }

}
