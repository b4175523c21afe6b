namespace MP3ListagoWPF.Views
{
    using System.Windows;
    using MP3ListagoWPF.ViewModels;

    /// <summary>
    /// Interaction logic for TellAFriendView.xaml
    /// </summary>
    public partial class TellAFriendView
    {
        public TellAFriendView()
        {
            // Loads the XAML content; named elements exist only after this call.
            this.InitializeComponent();
        }
    }
}
