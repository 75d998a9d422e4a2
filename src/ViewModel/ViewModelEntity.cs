using System.ComponentModel;

namespace TeamPlayer4.ViewModel
{
    /// <summary>
    /// Base of every view model: raises PropertyChanged for the name that a setter hands in.
    /// </summary>
    public class ViewModelEntity : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyname)
        {
            PropertyChangedEventHandler _handler = PropertyChanged;
            if (_handler != null)
            {
                _handler(this, new PropertyChangedEventArgs(propertyname));
            }
        }
    }
}
