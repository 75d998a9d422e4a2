using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

using TeamPlayer4.Helpers;
using TeamPlayer4.ViewModel;

namespace TeamPlayer4.Data
{
    /// <summary>
    /// The program's settings, kept under HKCU\Software\ApplicationName. The constructor loads
    /// each value (the first read stores its default); Save writes all of them back.
    /// </summary>
    public class TeamPlayerSettings
    {
        List<string> _path = new List<string>();

        public string SerialKey { get; set; }
        public int Connections { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Stored as 5 to 30, a tenth of what the settings view shows.
        /// </summary>
        public int PointerSize { get; set; }
        public int MouseSpeed { get; set; }
        public int StartStopKey { get; set; }
        public int StartStopModifier { get; set; }
        public bool AllowRemote { get; set; }
        public bool UseColors { get; set; }
        public bool UseLabels { get; set; }
        public bool AutoSession { get; set; }
        public bool AutoRun { get; set; }
        public bool KeyShortcuts { get; set; }
        public bool MinimizeTray { get; set; }
        public bool ClippingEnabled { get; set; }

        /// <summary>
        /// One label a line.
        /// </summary>
        public string Labels { get; set; }
        public double WindowLeftLocation { get; set; }
        public double WindowTopLocation { get; set; }
        public Rectangle ShareAreaRectangle { get; set; }
        public ShareAreaWindowState WindowState { get; set; }

        public List<string> LabelList
        {
            get { return Labels.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
        }

        /// <summary>
        /// The flags for StartServer and StartStandalone: UseColors adds 1, UseLabels adds 2.
        /// </summary>
        public int ServerFlags
        {
            get { return (UseColors ? 1 : 0) | (UseLabels ? 2 : 0); }
        }

        public TeamPlayerSettings()
        {
            _path.Add(ApplicationInfo.ApplicationName);

            SerialKey = load("SerialKey", "");
            Connections = load("Connections", 1);
            Port = load("Port", 5000);
            PointerSize = load("PointerSize", 10);
            MouseSpeed = load("MouseSpeed", 10);
            StartStopKey = load("StartStopKey", 0);
            StartStopModifier = load("StartStopModifier", 0);
            AllowRemote = load("AllowRemote", false);
            UseColors = load("UseColors", true);
            UseLabels = load("UseLabels", false);
            AutoSession = load("AutoSession", false);
            AutoRun = load("AutoRun", false);
            KeyShortcuts = load("KeyShortcuts", false);
            MinimizeTray = load("MinimizeTray", false);
            ClippingEnabled = load("ClippingEnabled", false);
            Labels = load("Labels", "");
            WindowLeftLocation = load("WindowLeftLocation", 100.0);
            WindowTopLocation = load("WindowTopLocation", 100.0);
            ShareAreaRectangle = new Rectangle(load("ShareAreaLeft", 200), load("ShareAreaTop", 200), load("ShareAreaWidth", 800), load("ShareAreaHeight", 600));
            WindowState = (ShareAreaWindowState)load("WindowState", 0);
        }

        public void Save()
        {
            store("SerialKey", SerialKey);
            store("Connections", Connections);
            store("Port", Port);
            store("PointerSize", PointerSize);
            store("MouseSpeed", MouseSpeed);
            store("StartStopKey", StartStopKey);
            store("StartStopModifier", StartStopModifier);
            store("AllowRemote", AllowRemote);
            store("UseColors", UseColors);
            store("UseLabels", UseLabels);
            store("AutoSession", AutoSession);
            store("AutoRun", AutoRun);
            store("KeyShortcuts", KeyShortcuts);
            store("MinimizeTray", MinimizeTray);
            store("ClippingEnabled", ClippingEnabled);
            store("Labels", Labels);
            store("WindowLeftLocation", WindowLeftLocation);
            store("WindowTopLocation", WindowTopLocation);
            store("ShareAreaLeft", ShareAreaRectangle.Left);
            store("ShareAreaTop", ShareAreaRectangle.Top);
            store("ShareAreaWidth", ShareAreaRectangle.Width);
            store("ShareAreaHeight", ShareAreaRectangle.Height);
            store("WindowState", (int)WindowState);
        }

        /// <summary>
        /// Reads a value stored as invariant text; the default stands in for one that is missing
        /// or can't be read.
        /// </summary>
        private T load<T>(string keyname, T defaultvalue)
        {
            string _default = Convert.ToString(defaultvalue, CultureInfo.InvariantCulture);
            string _text = RegistryHelper.GetKey(_path, keyname, _default) ?? _default;
            try
            {
                return (T)Convert.ChangeType(_text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return defaultvalue;
            }
        }

        private void store(string keyname, object value)
        {
            RegistryHelper.SetKey(_path, keyname, Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
