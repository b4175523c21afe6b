/*
 * Window code-behind whose constructor only loads the XAML-defined layout, with no other logic of
 * its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for ImportOtherProjectPlaylistView.xaml
    /// </summary>
    public partial class ImportOtherProjectPlaylistView : Window
    {
        public ImportOtherProjectPlaylistView()
        {
            InitializeComponent();
        }
    }
}
