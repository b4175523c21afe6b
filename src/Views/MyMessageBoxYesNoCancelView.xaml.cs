/*
 * Code-behind for a Yes/No/Cancel message box that puts keyboard focus on the Yes button as soon
 * as that button loads.
 */
using System.Windows;
using System.Windows.Controls;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for MyMessageBoxYesNoCancelView.xaml
    /// </summary>
    public partial class MyMessageBoxYesNoCancelView : Window
    {
        public MyMessageBoxYesNoCancelView()
        {
            InitializeComponent();
        }

        private void ButtonYes_Loaded(object sender, RoutedEventArgs e)
        {
            // The as-cast with null check skips focusing if the handler is raised by something
            // that is not a Button.
            var button = sender as Button;
            if(button != null)
                button.Focus();
        }
    }
}
