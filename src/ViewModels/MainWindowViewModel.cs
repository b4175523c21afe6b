/*
 * Holds the object shown as the main window's content. It starts with an Mp3ListagoViewModel,
 * which is given this instance, and raises a change notification each time ActiveContent is
 * assigned, even when the value is the same.
 */
namespace MP3ListagoWPF.ViewModels
{
    class MainWindowViewModel : ViewModelBase
    {
        private object _activeContent;

        public MainWindowViewModel()
        {
            SetInitialContent();
        }

        private void SetInitialContent()
        {
            Mp3ListagoViewModel mp3ListagoViewModel = new Mp3ListagoViewModel(this);
            ActiveContent = mp3ListagoViewModel;
        }

        public object ActiveContent
        {
            get { return _activeContent; }
            set
            {
                _activeContent = value;
                OnPropertyChanged("ActiveContent");
            }
        }
    }
}
