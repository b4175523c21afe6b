using System.Windows;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for CreateProjectView.xaml
    /// </summary>
    public partial class CreateProjectView : Window
    {
        public CreateProjectView()
        {
            // Builds the controls declared in the XAML; must run before they are used.
            InitializeComponent();
        }
    }
}
