using System.Windows;
using System.Windows.Controls;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for MyMessageBoxYesNoView.xaml
    /// </summary>
    public partial class MyMessageBoxYesNoView : Window
    {
        public MyMessageBoxYesNoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the Yes button loads, so keyboard focus starts on Yes when the dialog opens.
        /// </summary>
        private void ButtonYes_Loaded(object sender, RoutedEventArgs e)
        {
            // set focus to the YES button
            var button = sender as Button;
            if(button != null)
                button.Focus();
            
        }
    }
}
