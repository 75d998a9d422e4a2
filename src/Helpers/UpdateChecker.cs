using System;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TeamPlayer4.ViewModel;



namespace TeamPlayer4.Helpers
{
    public class UpdateChecker
    {
        public static string UpdateLocation = "http://update.vendor.example/";

        public static ApplicationVersionInfo GetVersionInfo(string applicationname)
        {
            try
            {


                string filename = applicationname + ".json";
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(UpdateLocation + filename);
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                {
                    // Read the stream to a string.
                    string j = sr.ReadToEnd();

                    JObject jo = JObject.Parse(j);
                    string version_string = jo["app"]["version"].ToString();
                    bool mustupdate =jo["app"]["mustupdate"].ToString().Trim().ToLower().Equals("true");
                    string info = jo["app"]["info"].ToString();
                    string jsonfile = jo["app"]["filename"].ToString();
                    string downloadlink = UpdateLocation + "update?productcode=" + applicationname; 
                    return new ApplicationVersionInfo(version_string, mustupdate, info, downloadlink);
                }
            }
            catch
            {
                return null;
            }
        }
    }

    public class ApplicationVersionInfo: ViewModelEntity
    {
        private bool _mustupdate;
        public bool MustUpdate
        {
            get
            {
                return _mustupdate;
            }
            set
            {
                if (value != _mustupdate)
                {
                    _mustupdate = value;
                    NotifyPropertyChanged("MustUpdate");
                }
            }
        }
        private Version _newversion;
        public Version NewVersion
        {
            get
            {
                return _newversion;

            }
            set
            {
                if (value != _newversion)
                {
                    _newversion = value;
                    NotifyPropertyChanged("NewVersion");
                }
            }
        }
        private Version _thisversion;
        public Version ThisVersion
        {
            get
            {
                return _thisversion;
            }
            set
            {
                if (value != _thisversion)
                {
                    _thisversion = value;
                    NotifyPropertyChanged("ThisVersion");
                }
            }
        }

        public string Info;
        public string DownloadLink;

        public ApplicationVersionInfo(string version_string, bool mustupdate, string info, string downloadlink)
        {
            Version v;
            Version.TryParse(version_string, out v);
            NewVersion = v;
            DownloadLink = downloadlink;
            MustUpdate = mustupdate;
            Info = info;
        }
       

         


    }


}
