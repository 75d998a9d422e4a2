/*
 * Builds and wires the application's top-level view model. It creates the shared settings, the
 * team-share wrapper and the child view models for session, license, settings, share area and
 * label editor. It then applies the clip mode and the licensed user count, and can start a session
 * automatically. Share-area property changes become a recomputed clip rectangle, which goes
 * through the session view model to the wrapper, and a session start ends configuration mode. A
 * background worker compares the running file version with the latest published one, sets
 * UpdateAvailable, and shows an update dialog on the UI thread when the update is mandatory.
 * Outside the running App the wrapper stays null, and the constructor skips its own calls on it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Diagnostics;
using System.Reflection;

using TeamPlayer4.Controller;
using TeamPlayer4.Interfaces;
using TeamPlayer4.Data;
using TeamPlayer4.Helpers;
using TeamPlayer4.View;

namespace TeamPlayer4.ViewModel
{
    public class ApplicationViewModel : ViewModelEntity
    {
        /// <summary>
        /// Shared instance from GetInstance, stays null in design mode; it is handed to the session
        /// and label-editor view models and to the license helper.
        /// </summary>
        TeamShareWrapper _teamshare = null;

        LicenseCheckHelper _licensecheckhelper = null;


        /// <summary>
        /// Order matters. Settings exist before any child view model. LicenseViewModel is assigned
        /// before SettingsViewModel reads the _licenseviewmodel field. ShareAreaViewModel and
        /// SessionViewModel exist before setClipArea uses them. The session handler is attached
        /// before an automatic start, so starting also clears IsConfiguring.
        /// </summary>
        public ApplicationViewModel()
        {
            if (!InDesignMode())
            {
                _teamshare = TeamShareWrapper.GetInstance();

            }
            _settings = new TeamPlayerSettings();

            // The helper's second argument depends on the application name; any name other than
            // the two checked keeps this first value.
            uint _v = 13534;
            if ("teamplayer4lite" == ApplicationInfo.ApplicationName)
                _v = 3114892235;

            if ("teamplayer4" == ApplicationInfo.ApplicationName)
                _v = 1570860399;

            _licensecheckhelper = new LicenseCheckHelper(_teamshare, _v);

            SessionViewModel = new SessionViewModel(_teamshare, _settings);
            LicenseViewModel = new LicenseViewModel(_settings,_licensecheckhelper);
            // Passes the _licenseviewmodel field that the LicenseViewModel setter on the line
            // above has just filled; with the two lines swapped it would be null.
            SettingsViewModel = new SettingsViewModel(_settings, _licenseviewmodel);

            ShareAreaViewModel = new ShareAreaViewModel(_settings);
            ShareAreaViewModel.PropertyChanged += ShareAreaViewModel_PropertyChanged;


            // Computes the clip rectangle from the share area, which only happens while clipping
            // is enabled, before the wrapper's clip mode is set below.
            setClipArea();
            if (!InDesignMode())
            {
                if (_settings.ClippingEnabled)
                {
                    _teamshare.ClipAllUsers();
                }
                else
                {
                   _teamshare.UnClipAllUsers();
                }
            }

            _sessionviewmodel.PropertyChanged += _sessionviewmodel_PropertyChanged;

            if(!InDesignMode())
            {
                // The licensed user count for the stored serial key goes to the wrapper and also
                // overwrites the Connections setting, so a value entered in the settings view is
                // replaced on every construction.
                _teamshare.SetMaxUsers((int)_licensecheckhelper.GetMaxUserCount(_settings.SerialKey));
                _settings.Connections = (int)_licensecheckhelper.GetMaxUserCount(_settings.SerialKey);

                _settings.Save();
            }


            _labeleditorviewmodel = new LabelEditorViewModel(_teamshare,_settings);

            // Runs the start command directly; DoStartSession sets IsStarted, which the handler
            // attached above turns into IsConfiguring = false.
            if (_settings.AutoSession)
            {
                SessionViewModel.StartSessionCommand.Execute(null);
            }

            // Runs last and on a background worker, so the constructor returns without waiting for
            // the version lookup.
            checkVersion();
        }

        /// <summary>
        /// Does nothing while clipping is off. Otherwise it takes the normal or maximized
        /// rectangle, trims the top and bottom borders plus a correction of 5 at each edge, and
        /// hands the result to SessionViewModel.SetClippingArea, which scales it by DPI. Example:
        /// rectangle (100, 50, 800, 600) with top border 30 and bottom border 10 gives y = 50 + 30
        /// + 5 = 85 and height = 600 - 30 - 10 - 10 = 550, while x and width stay 100 and 800.
        /// </summary>
        private void setClipArea()
        {
            int _clippingcorrection = 5;

            if (ShareAreaViewModel.ClippingEnabled)
            {

                System.Drawing.Rectangle _r;
                // Any window state other than Normal uses the maximized rectangle.
                if(ShareAreaViewModel.WindowState == ShareAreaWindowState.Normal)
                    _r = ShareAreaViewModel.ActualRectangle;                
                else
                    _r = ShareAreaViewModel.MaximizedRectangle;

                SessionViewModel.SetClippingArea(_r.Left, _r.Top + ShareAreaViewModel.BorderTopSize + _clippingcorrection,
                      _r.Width, _r.Height - ShareAreaViewModel.BorderTopSize - ShareAreaViewModel.BorderBottomSize - (_clippingcorrection * 2));
            }
        }

        /// <summary>
        /// A ClippingEnabled change switches the wrapper's clip mode, recomputing the rectangle
        /// first when turning on. Any other share-area property change only recomputes the
        /// rectangle, and setClipArea ignores that while clipping is off.
        /// </summary>
        private void ShareAreaViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ClippingEnabled")
            {
                if (_shareareaviewmodel.ClippingEnabled)
                {
                    setClipArea();
                    _teamshare.ClipAllUsers();
                }
                else
                {
                    _teamshare.UnClipAllUsers();
                }
            }
            else
            {
                setClipArea();
            }
        }

        /// <summary>
        /// Only the switch to started leaves configuration mode; stopping the session does not turn
        /// it back on.
        /// </summary>
        private void _sessionviewmodel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("IsStarted" == e.PropertyName)
            {
                if (_sessionviewmodel.IsStarted)
                {
                    IsConfiguring = false;
                }
            }
        }
      

        /// <summary>
        /// Finalizer: writes the settings once more when the object is collected.
        /// </summary>
        ~ApplicationViewModel()
        {
            _settings.Save();
        }

        #region Properties

         TeamPlayerSettings _settings = null;
        public TeamPlayerSettings TeamPlayerSettings
        {
            get
            {
                return _settings;
            }
            set
            {
                if (value != _settings)
                {
                    _settings = value;
                    NotifyPropertyChanged("TeamPlayerSettings");
                }
            }
        }

        public LicenseCheckHelper LicenseCheckHelper
        {
            get
            {
                return _licensecheckhelper;
            }
 
        }


        private bool _isconfiguring = false;
        /// <summary>
        /// Cleared automatically when a session starts; ToggleConfigureCommand can change it only
        /// while no session is running.
        /// </summary>
        public bool IsConfiguring
        {
            get
            {
                return _isconfiguring;
            }
            set
            {
                if (value != _isconfiguring)
                {
                    _isconfiguring = value;                    
                    NotifyPropertyChanged("IsConfiguring");
                }
            }
        }

        SessionViewModel _sessionviewmodel = null;
        public SessionViewModel SessionViewModel
        {
            get { return _sessionviewmodel; }
            set
            {
                if (value != _sessionviewmodel)
                {
                    _sessionviewmodel = value;
                    NotifyPropertyChanged("SessionViewModel");
                }
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each get returns a new Command instance; DoHelp hands the help address to Process.Start.
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                return new Command(DoHelp);
            }
        }

        private void DoHelp()
        {
            Uri _helpuri = new Uri("http://tphelp.vendor.example");

            Process.Start(new ProcessStartInfo(_helpuri.AbsoluteUri));            
        }

        public ICommand ToggleConfigureCommand
        {
            get
            {
                return new RelayCommand(DoToggleConfigure, CanExecuteToggleConfigure);
            }
        }

        /// <summary>
        /// Leaving configuration mode is always accepted here; entering it is refused while a
        /// session is started, matching CanExecuteToggleConfigure.
        /// </summary>
        private void DoToggleConfigure(object parameter)
        {
            if (IsConfiguring)
            {
                IsConfiguring = false;
            }
            else
            {
                if( !_sessionviewmodel.IsStarted)
                    IsConfiguring = true;
            }

        }

        private bool CanExecuteToggleConfigure(object parameter)
        {
            return !_sessionviewmodel.IsStarted;
        }

        /// <summary>
        /// Created anew by each checkVersion call; only DoWork is handled, with no progress or
        /// completion handler.
        /// </summary>
        private BackgroundWorker m_versionchecker;

        private ApplicationVersionInfo _new_versioninfo = null;

        private void checkVersion()
        {
            m_versionchecker = new BackgroundWorker();
            m_versionchecker.DoWork += new DoWorkEventHandler(m_versionchecker_DoWork);
            m_versionchecker.RunWorkerAsync();
        }
        public ApplicationVersionInfo ApplicationVersionInfo 
        { 
            get{ return _new_versioninfo;} 
            set
            {
                if(value != _new_versioninfo)
                {
                    _new_versioninfo = value;
                    NotifyPropertyChanged("ApplicationVersionInfo");
                }
            }
        }


        private void m_versionchecker_DoWork(object sender, DoWorkEventArgs e)
        {

            ApplicationVersionInfo = UpdateChecker.GetVersionInfo(ApplicationInfo.ApplicationName);

            if (ApplicationVersionInfo == null)
                return;

            var _assembly = Assembly.GetExecutingAssembly();
            var _fileversion = FileVersionInfo.GetVersionInfo(_assembly.Location);

            Version _v;
            Version.TryParse(_fileversion.FileVersion, out _v);

            // Records the running version on the same object that is later given to
            // UpdateViewModel.
            ApplicationVersionInfo.ThisVersion = _v;

            var _versioncheck = _v.CompareTo(ApplicationVersionInfo.NewVersion);

            if (_versioncheck < 0)
            {
                UpdateAvailable = true;
            }

            if(_versioncheck < 0 && ApplicationVersionInfo.MustUpdate)
            {
                // Background priority lets pending UI work run first; the dialog opens at the
                // window location saved in settings, and ShowDialog blocks this queued action
                // until it is closed.
                Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                                    new Action(()=>{
                                            UpdateInfoView _uv = new UpdateInfoView();

                                            _uv.DataContext = new UpdateViewModel(ApplicationVersionInfo);

                                            _uv.Left = _settings.WindowLeftLocation;
                                            _uv.Top = _settings.WindowTopLocation;

                                            _uv.ShowDialog();
                                    }));

            }
        }

        private bool _updateavailable = false;

        public bool UpdateAvailable
        {
            get
            {
                return _updateavailable;
            }
            set
            {
                if (value != _updateavailable)
                {
                    _updateavailable = value;
                    NotifyPropertyChanged("UpdateAvailable");
                }
            }
        }

        #endregion
        #region childviewmodel

        ShareAreaViewModel _shareareaviewmodel = null;
        public ShareAreaViewModel ShareAreaViewModel
        {
            get { return _shareareaviewmodel; }
            set { if (value != _shareareaviewmodel)
            {
                _shareareaviewmodel = value;
                NotifyPropertyChanged("ShareAreaViewModel");
            }
            }
        }

        LabelEditorViewModel _labeleditorviewmodel = null;
        public LabelEditorViewModel LabelEditorViewModel
        {
             get { return _labeleditorviewmodel; }
             set { if (value != _labeleditorviewmodel)
                 {
                 _labeleditorviewmodel = value;
                 NotifyPropertyChanged("LabelEditorViewModel");
             }
             }
        }

         SettingsViewModel _settingsviewmodel = null;
        public SettingsViewModel SettingsViewModel
        {
             get { return _settingsviewmodel; }
             set { if (value != _settingsviewmodel)
                 {
                 _settingsviewmodel = value;
                 NotifyPropertyChanged("SettingsViewModel");
             }
             }
        }

        LicenseViewModel _licenseviewmodel = null;
        public LicenseViewModel LicenseViewModel
        {
            get { return _licenseviewmodel; }
            set { if (value != _licenseviewmodel)
                 {
                _licenseviewmodel = value;
                NotifyPropertyChanged("LicenseViewModel");
            }
            }
        }

        #endregion

        /// <summary>
        /// True whenever Application.Current is not the App type, including when no Application
        /// object exists, as in a designer.
        /// </summary>
        public static bool InDesignMode()
        {
           if(Application.Current is App)
                return false;
            return true;
        }
    }
}
