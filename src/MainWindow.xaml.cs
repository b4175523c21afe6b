using System.Windows;
using System.Windows.Controls;
using MP3ListagoWPF;

namespace MP3ListagoWPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Only loads the content defined in XAML; there is no other code-behind logic.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
