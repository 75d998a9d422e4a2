using System;
using TeamPlayer4.Helpers;
using TeamPlayer4.Interfaces;

namespace TeamPlayer4.DesignerViewModel
{
    class DummyUpdateViewModel : IUpdateViewModel
    {
        public Version Version
        {
            get
            {
                return new Version("1.0.0.0");
            }
        }

        public string Info
        {
            get
            {
                return "* Lorem Ipsum Dulmat Mater" + Environment.NewLine +
                "* Lorem Ipsum Dulmat Mater" + Environment.NewLine +
                "* Lorem Ipsum Dulmat Mater" + Environment.NewLine +
                "* Lorem Ipsum Dulmat Mater" + Environment.NewLine; 
            }
        }

        public string DownloadLink
        {
            get
            {
                return "http://www.vendor.example";
            }
        }
    }
}
