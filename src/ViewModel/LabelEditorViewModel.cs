using System.Windows.Input;
using TeamPlayer4.Controller;

namespace TeamPlayer4.ViewModel
{
    public class LabelEditorViewModel : ViewModelEntity
    {
        private TeamShareWrapper _teamshare;
        private Data.TeamPlayerSettings _settings;
        
        public string Labels
        {
            get { return _settings.Labels; }
            set
            {
                if (value != _settings.Labels)
                {
                    _settings.Labels = value;
                    _teamshare.InitLabels(_settings.LabelList);
                    NotifyPropertyChanged("Labels");
                }
            }
        }

        public LabelEditorViewModel(TeamShareWrapper teamshare, Data.TeamPlayerSettings settings)
        {
            _settings = settings;
            _teamshare = teamshare;
        }

        public ICommand SaveLabels
        {
            get { return new Command(this.DoSaveLabels); }
        }

        private void DoSaveLabels()
        {
            _settings.Save();

        }


        
    }
}
