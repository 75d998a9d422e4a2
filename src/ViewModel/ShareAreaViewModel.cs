using TeamPlayer4.Data;

namespace TeamPlayer4.ViewModel
{
    public class ShareAreaViewModel : ViewModelEntity
    {
        TeamPlayerSettings _teamsharesettings;
        System.Drawing.Rectangle _maximizedrectangle;
        int _bordertopsize = 20;
        int _borderbottomsize = 20;
        
        
        string _color = "#99FF0000";
        public ShareAreaViewModel(TeamPlayerSettings settings)
        {
            _teamsharesettings = settings;
        }
        public System.Drawing.Rectangle ActualRectangle 
        {
            get 
            {
                return _teamsharesettings.ShareAreaRectangle; 
            }
            set 
            {
                if (value != _teamsharesettings.ShareAreaRectangle)
                {
                    _teamsharesettings.ShareAreaRectangle = value;
                    NotifyPropertyChanged("ActualRectangle");
                }
            }
        }

        public System.Drawing.Rectangle MaximizedRectangle
        {
            get { return _maximizedrectangle; }
            set
            {
                if (value != _maximizedrectangle)
                {
                    _maximizedrectangle = value;
                    NotifyPropertyChanged("MaximizedRectangle");
                }
            }
        }

        public ShareAreaWindowState WindowState
        {
            get
            {
                return _teamsharesettings.WindowState;
            }
            set
            {
                if (value != _teamsharesettings.WindowState)
                {
                    _teamsharesettings.WindowState = value;
                    NotifyPropertyChanged("WindowState");
                }
            }
        }

        public bool ClippingEnabled
        {
            get { return _teamsharesettings.ClippingEnabled; }
            set
            {
                if (value != _teamsharesettings.ClippingEnabled)
                {
                    _teamsharesettings.ClippingEnabled = value;
                    NotifyPropertyChanged("ClippingEnabled");
                }
            }
        }

        public double Top
        {
            get { return ActualRectangle.Y; }
            set
            {
                if (value != ActualRectangle.Y)
                {
                    System.Drawing.Rectangle s = ActualRectangle;
                    s.Y = (int)value;
                    ActualRectangle = s;
                }
            }
        }
        public double Left
        {
            get { return ActualRectangle.X; }
            set
            {
                if (value != ActualRectangle.X)
                {
                    System.Drawing.Rectangle s = ActualRectangle;
                    s.X = (int)value;
                    ActualRectangle = s;
                }
            }
        }
        public double Height
        {
            get { return ActualRectangle.Height; }
            set
            {
                if (value != ActualRectangle.Height)
                {
                    System.Drawing.Rectangle s = ActualRectangle;
                    s.Height = (int)value;
                    ActualRectangle = s;
                }
            }
        }
        public double Width
        {
            get { return ActualRectangle.Width; }
            set
            {
                if (value != ActualRectangle.Width)
                {
                    System.Drawing.Rectangle s = ActualRectangle;
                    s.Width = (int)value;
                    ActualRectangle = s;
                }
            }
        }

        public int BorderTopSize
        {
            get
            {
                return _bordertopsize;
            }

            set
            {
                if (value == _bordertopsize)
                {
                    return;
                }

                _bordertopsize = value;
                
                NotifyPropertyChanged("BorderTopSize");
            }
        }

        public int BorderBottomSize
        {
            get
            {
                return _borderbottomsize;
            }

            set
            {
                if (value == _borderbottomsize)
                {
                    return;
                }

                _borderbottomsize = value;
                
                NotifyPropertyChanged("BorderBottomSize");
            }
        }
        

        public string Color
        {
            get
            {
                return _color;
            }

            set
            {
                
                
                if (value == _color)
                {
                    return;
                }
                
                _color = value;
                NotifyPropertyChanged("Color");
                       
            }
        }

    }
}
