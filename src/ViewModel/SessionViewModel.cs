/*
 * Starts and stops the team-share session and keeps its clip rectangle in device pixels.
 * SetClippingArea scales incoming coordinates by the screen's DPI factor, stores them in
 * ClippingArea and pushes them to the wrapper. A later session start reapplies that stored
 * rectangle when clipping is enabled. The start and stop commands flip IsStarted at once and queue
 * the wrapper calls on the UI dispatcher at background priority, so IsStarted changes before the
 * wrapper actually starts or stops.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Input;

using TeamPlayer4.Controller;
using TeamPlayer4.Interfaces;
using TeamPlayer4.Data;

using System.Drawing.Imaging;
using TeamPlayer4.View;
using System.Windows.Threading;

namespace TeamPlayer4.ViewModel
{
    public  class SessionViewModel : ViewModelEntity, ISessionViewModel
    {
        TeamShareWrapper _teamsharewrapper = null;
        TeamPlayerSettings _settings = null;

        // Whether the running session was started as a server, so the stop call matches it.
        private bool _startedremote = false;

        #region Properties

        private bool _isstarted = false;
        public bool IsStarted
        {
            get
            {
                return _isstarted;
            }
            set
            {
                if (value != _isstarted)
                {
                    _isstarted = value;
                    NotifyPropertyChanged("IsStarted");
                }
            }
        }

        private Rectangle _clippingarea;
        public Rectangle ClippingArea
        {
            get
            {
                return _clippingarea;
            }
            set
            {
                if (value != _clippingarea)
                {
                    _clippingarea = value;
                    NotifyPropertyChanged("ClippingArea");
                }
            }
        }

        /// <summary>
        /// A negative value marks the factor as not yet computed. The first read measures the
        /// horizontal DPI of the screen device context and caches DpiX / 96 for the object's
        /// lifetime, so 96 DPI gives 1.0 and 144 DPI gives 1.5.
        /// </summary>
        private float _dpifactor = -1f;
        private float DpiFactor
        {
            get
            {
                if (_dpifactor < 0)
                {
                    using (System.Drawing.Graphics _g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                    {
                        _dpifactor = _g.DpiX / 96;
                    }
                }

                return _dpifactor;
            }

        }

        /// <summary>
        /// Each coordinate is multiplied and truncated toward zero. With factor 1.5, (100, 85, 800,
        /// 550) becomes (150, 127, 1200, 825), since 85 × 1.5 = 127.5. With a null wrapper, as in
        /// design mode, only the property is updated.
        /// </summary>
        public void SetClippingArea(int x, int y, int width, int height)
        {
            x = (int)(x * DpiFactor);
            y = (int)(y * DpiFactor);
            width = (int)(width * DpiFactor);
            height = (int)(height * DpiFactor);

            ClippingArea = new Rectangle(x, y, width, height);
            if (_teamsharewrapper != null)
                _teamsharewrapper.SetShareAreaForAllUsers(ClippingArea.Left, ClippingArea.Top, ClippingArea.Width, ClippingArea.Height);
        }

        private WindowState _windowstate = WindowState.Normal;
        public WindowState WindowState
        {
            get { return _windowstate; }
            set { if (_windowstate != value)
            {
                _windowstate = value;
                NotifyPropertyChanged("WindowState");
            }
            }
        }
#endregion
        #region Constructors
        public SessionViewModel(TeamShareWrapper teamsharewrapper, TeamPlayerSettings setting)
        {
            _teamsharewrapper = teamsharewrapper;
            _settings = setting;
        }
        #endregion

        #region Teamshare starting and stopping

        /// <summary>
        /// The wrapper is configured in a fixed order before it starts: cursor size, mouse speed,
        /// labels, then clip rectangle and clip mode, then the server or standalone start. The
        /// stored PointerSize is divided by 10, so 12 becomes a cursor size of 1.2.
        /// </summary>
        private void doStartTeamShare()
        {
            
	        Application.Current.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
                                new Action(()=>{

                                    if((_teamsharewrapper != null) )
                                    {
                                        _teamsharewrapper.SetCursorSize(_settings.PointerSize / 10.0);
                                        _teamsharewrapper.SetMouseSpeed(_settings.MouseSpeed);

                                        _teamsharewrapper.InitLabels(_settings.LabelList);

                                        if (_settings.ClippingEnabled)
                                        {
                                            _teamsharewrapper.SetShareAreaForAllUsers(ClippingArea.Left, ClippingArea.Top, ClippingArea.Width, ClippingArea.Height);
                                            _teamsharewrapper.ClipAllUsers();
                                        }
                                        else
                                        {
                                            _teamsharewrapper.UnClipAllUsers();
                                        }


                                        // AllowRemote is read once here, so a change made during
                                        // the session takes effect from the next start.
                                        _startedremote = _settings.AllowRemote;
                                        if (_startedremote)
                                        {
                                            // Server mode passes the port and the Connections
                                            // count, which ApplicationViewModel sets from the
                                            // license when it is constructed.
                                            _teamsharewrapper.StartServer(_settings.Port,_settings.Connections,_settings.ServerFlags, "");
                                        }
                                        else
                                        {
                                            _teamsharewrapper.StartStandalone(_settings.ServerFlags);
                                        }

                                        if (_settings.MinimizeTray)
                                        {     
                                            // Only minimizes; nothing in this class restores the
                                            // window when the session stops.
                                            WindowState = System.Windows.WindowState.Minimized;
                                        }
                                    }

                                }));


        }

        private void doStopTeamShare()
        {

            Application.Current.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
                                new Action(()=>{

                                    if ((_teamsharewrapper != null) )
                                    {
                                        // The stop call matches the start call, even if
                                        // AllowRemote changed during the session.
                                        if (_startedremote)
                                        {
										  _teamsharewrapper.StopServer();
                                        }
                                        else
                                        {
                                           _teamsharewrapper.StopStandalone();
                                        }
                                    }

                                }));
        }

        #endregion

        #region Commands

        #region Start or Stop TeamShare
        /// <summary>
        /// A new RelayCommand per get; it can run only outside design mode and when the wrapper
        /// reports a valid SDK.
        /// </summary>
        public ICommand StartSessionCommand
        {
            get
            {
                return new RelayCommand(DoStartSession, CanExecuteStartSession);
            }

        }

        /// <summary>
        /// No can-execute check; if no session was ever started, _startedremote is still false and
        /// the stop path calls StopStandalone.
        /// </summary>
        public ICommand StopSessionCommand
        {
            get
            {
                return new Command(DoStopSession);
            } 
        }

        private static bool InDesignMode()
        {
           if(Application.Current is App)
                return false;
            return true;
        }


        /// <summary>
        /// Design mode is checked first because the wrapper is null there, and IsValidSdk is only
        /// reached when a wrapper exists.
        /// </summary>
        private bool CanExecuteStartSession(object parameter)
        {
            if( InDesignMode() )
                return false;

            return _teamsharewrapper.IsValidSdk();
        }

        /// <summary>
        /// IsStarted is set before the queued start runs, so ApplicationViewModel leaves
        /// configuration mode right away.
        /// </summary>
        private void DoStartSession(object parameter)
        {
            IsStarted = true;  
            doStartTeamShare();                       
        }


        private void DoStopSession()
        {
            IsStarted = false;
            doStopTeamShare();
        }

        #endregion
        #endregion
    }
}
