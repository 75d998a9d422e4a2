using System.Windows;
using System.Windows.Interop;


using System.Windows.Threading;

using System.Windows.Forms;




using TeamPlayer4.Data;
using TeamPlayer4.View;


namespace TeamPlayer4.ViewModel
{
    public class ShortcutViewModel : ViewModelEntity
    {
        private KeyShortcut m_keyshortcut;
        public KeyShortcut KeyShortcut
        {
            get 
            {
                return m_keyshortcut; 
            }
            set 
            {
                if (m_keyshortcut != value)
                {
                    m_keyshortcut = value;
                    NotifyPropertyChanged("KeyShortcut");
                }
            }
        }
    }
}
