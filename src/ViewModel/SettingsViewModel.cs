/*
 * Exposes the user-editable settings to the settings view. The settings properties read from the
 * shared TeamPlayerSettings object, and on a real change they write the value back, save the whole
 * settings object and raise PropertyChanged; an unchanged value neither saves nor notifies.
 * PointerSize also converts between the stored value and a clamped display scale. AutoRun also
 * adds or removes the program's Run registry entry. StartStopShortCut packages the stored key and
 * modifier into a reused KeyShortcut, and a command opens the product web page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;

using TeamPlayer4.Data;
using TeamPlayer4.Interfaces;
using TeamPlayer4.View;
using TeamPlayer4.Helpers;


namespace TeamPlayer4.ViewModel
{
    public class SettingsViewModel : ViewModelEntity
    {

        /// <summary>
        /// The same object ApplicationViewModel passes to the session view model, so values saved
        /// here are what a later session start reads.
        /// </summary>
        TeamPlayerSettings _settings = null;
        public ICommand GoToTP4InfoCommand
        {
            get
            {
                return new Command(DoGoToTP4InfoCommand);
            }
        }

        /// <summary>
        /// Passes the product page address to Process.Start; each GoToTP4InfoCommand get creates a
        /// new Command.
        /// </summary>
        private void DoGoToTP4InfoCommand()
        {
            Uri _tpuri = new Uri("https://www.vendor.example/products_teamplayer.html");

            Process.Start(new ProcessStartInfo(_tpuri.AbsoluteUri));            
        }


        ILicenseViewModel _licenseviewmodel = null;
        public ILicenseViewModel LicenseViewModel
        {
            get { return _licenseviewmodel; }
            set
            {
                if (value != _licenseviewmodel)
                {
                    _licenseviewmodel = value;
                    NotifyPropertyChanged("LicenseViewModel");
                }
            }
        }

        public TeamPlayerSettings TeamPlayerSettings
        {
            get { return _settings; }
        }


        /// <summary>
        /// Any object is accepted; the view model only compares it with the current value and never
        /// inspects it.
        /// </summary>
        private Object m_selectedexpander = null;
        public Object SelectedExpander
        {
            get { return m_selectedexpander; }
            set
            {
                if (m_selectedexpander != value)
                {
                    m_selectedexpander = value;

                    NotifyPropertyChanged("SelectedExpander");
                }
            }
        }

        /// <summary>
        /// Stores both references as given; nothing is loaded or saved here.
        /// </summary>
        public SettingsViewModel(TeamPlayerSettings settings, ILicenseViewModel licenseviewmodel)
        {
            _settings = settings;

            _licenseviewmodel = licenseviewmodel;
        }

        /// <summary>
        /// One KeyShortcut is created lazily and reused. Each get overwrites its Key and Modifiers
        /// from settings, so a reference obtained earlier also shows later values.
        /// </summary>
        private KeyShortcut _startstopshortcut = null;
        public KeyShortcut StartStopShortCut
        {
            get
            {
                if (_startstopshortcut == null)
                {
                    _startstopshortcut = new KeyShortcut();
                }

                _startstopshortcut.Key = StartStopKey;
                _startstopshortcut.Modifiers = StartStopModifier;

                return _startstopshortcut;
            }
        }

        /// <summary>
        /// No range check; the value is saved as given and used as the server port at the next
        /// session start.
        /// </summary>
        public int Port
        {
            get
            {
                return _settings.Port;
            }
            set
            {
                if (_settings.Port != value)
                {
                    _settings.Port = value;
                    _settings.Save();

                    NotifyPropertyChanged("Port");
                }
            }
        }

        /// <summary>
        /// Settings store a tenth of the displayed value. The setter clamps to 50..300 and divides
        /// with integer truncation, so setting 127 stores 12 and the getter then returns 120, while
        /// setting 20 is clamped to 50 and stores 5. PropertyChanged is raised only when the stored
        /// tenth changes.
        /// </summary>
        public int PointerSize
        {
            get
            {
                return _settings.PointerSize * 10;
            }
            set
            {
                if (value < 50)
                    value = 50;
                if (value > 300)
                    value = 300;

                int temp = value / 10;
                if (_settings.PointerSize != temp)
                {
                    _settings.PointerSize = temp;
                    _settings.Save();
                    NotifyPropertyChanged("PointerSize");
                }
            }
        }

        /// <summary>
        /// Passed unchanged to the wrapper's SetMouseSpeed at each session start.
        /// </summary>
        public int MouseSpeed
        {
            get
            {
                return _settings.MouseSpeed;
            }
            set
            {
                if (_settings.MouseSpeed != value)
                {
                    _settings.MouseSpeed = value;
                    _settings.Save();

                    NotifyPropertyChanged("MouseSpeed");
                }
            }

        }

        /// <summary>
        /// Used as the server connection count; ApplicationViewModel overwrites it with the
        /// licensed maximum every time it is constructed.
        /// </summary>
        public int Connections
        {
            get
            {
                return _settings.Connections;
            }
            set
            {
                if (_settings.Connections != value)
                {
                    _settings.Connections = value;
                    _settings.Save();
                    NotifyPropertyChanged("Connections");
                }
            }
        }




        /// <summary>
        /// Builds the registry path Microsoft, Windows, CurrentVersion, Run for RegistryHelper.
        /// When on, it writes a value named TeamPlayer4 holding the executing assembly's path in
        /// quotes, so a path with spaces stays one command. When off, it deletes that value.
        /// </summary>
        private void SetAutoStart(bool on)
        {
            List<string> _path = new List<string>();
            _path.Add("Microsoft");
            _path.Add("Windows");
            _path.Add("CurrentVersion");
            _path.Add("Run");

            if (on)       
            {
                var _assemblyname = Assembly.GetExecutingAssembly().Location;

                RegistryHelper.SetKey(_path, "TeamPlayer4", "\"" + _assemblyname + "\"");
            }
            else   
                RegistryHelper.DeleteKey(_path, "TeamPlayer4");
        }

        /// <summary>
        /// The setting is saved before the registry entry is written or removed, and the
        /// notification comes after both.
        /// </summary>
        public bool AutoRun
        {
            get
            {
                return _settings.AutoRun;
            }
            set
            {
                if (_settings.AutoRun != value)
                {
                    _settings.AutoRun = value;
                    _settings.Save();
                    SetAutoStart(_settings.AutoRun);
                    NotifyPropertyChanged("AutoRun");
                }
            }
        }

        /// <summary>
        /// SessionViewModel reads this only when a session starts, so a change applies from the
        /// next start.
        /// </summary>
        public bool AllowRemote
        {
            get
            {
                return _settings.AllowRemote;
            }
            set
            {
                if (_settings.AllowRemote != value)
                {
                    _settings.AllowRemote = value;
                    _settings.Save();
                    NotifyPropertyChanged("AllowRemote");
                }
            }
        }

        public bool UseColors
        {
            get
            {
                return _settings.UseColors;
            }
            set
            {
                if (_settings.UseColors != value)
                {
                    _settings.UseColors = value;
                    _settings.Save();
                    NotifyPropertyChanged("UseColors");
                }
            }
        }

        public bool UseLabels
        {
            get
            {
                return _settings.UseLabels;
            }
            set
            {
                if (_settings.UseLabels != value)
                {
                    _settings.UseLabels = value;
                    _settings.Save();
                    NotifyPropertyChanged("UseLabels");
                }
            }
        }

        /// <summary>
        /// ApplicationViewModel reads this only in its constructor, so it affects the next
        /// application launch.
        /// </summary>
        public bool AutoSession
        {
            get
            {
                return _settings.AutoSession;
            }
            set
            {
                if (_settings.AutoSession != value)
                {
                    _settings.AutoSession = value;
                    _settings.Save();
                    NotifyPropertyChanged("AutoSession");
                }
            }
        }

        
        public bool KeyShortcuts
        {
            get
            {
                return _settings.KeyShortcuts;
            }
            set
            {
                if (_settings.KeyShortcuts != value)
                {
                    _settings.KeyShortcuts = value;
                    _settings.Save();
                    NotifyPropertyChanged("KeyShortcuts");
                }
            }
        }

         /// <summary>
         /// StartStopShortCut picks up a new key on its next read; no PropertyChanged is raised for
         /// StartStopShortCut itself.
         /// </summary>
         public int StartStopKey
        {
            get
            {
                return _settings.StartStopKey;
            }
            set
            {
                if (_settings.StartStopKey != value)
                {
                    _settings.StartStopKey = value;
                    _settings.Save();
                    NotifyPropertyChanged("StartStopKey");
                }
            }
        }

          /// <summary>
          /// Like StartStopKey, a new modifier reaches StartStopShortCut only when that property is
          /// read again.
          /// </summary>
          public int StartStopModifier
        {
            get
            {
                return _settings.StartStopModifier;
            }
            set
            {
                if (_settings.StartStopModifier != value)
                {
                    _settings.StartStopModifier = value;
                    _settings.Save();
                    NotifyPropertyChanged("StartStopModifier");
                }
            }
        }

        /// <summary>
        /// Checked at session start: when set, starting a session minimizes the window through
        /// SessionViewModel.WindowState.
        /// </summary>
        public bool MinimizeTray
        {
            get
            {
                return _settings.MinimizeTray;
            }
            set
            {
                if (_settings.MinimizeTray != value)
                {
                    _settings.MinimizeTray = value;
                    _settings.Save();
                    NotifyPropertyChanged("MinimizeTray");
                }
            }
        }

    }



}
