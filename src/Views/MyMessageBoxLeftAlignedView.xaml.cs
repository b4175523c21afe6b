/*
 * Code-behind for a second window with the same dismissal logic: pressing Return in the key
 * handler, or triggering the click handler, closes it through Close.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for MyMessageBoxLeftAlignedView.xaml
    /// </summary>
    public partial class MyMessageBoxLeftAlignedView : System.Windows.Window
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MyMessageBoxLeftAlignedView()
        {
            this.InitializeComponent();
        }


        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Return fall through without setting e.Handled, so the routed event
            // keeps travelling.
            if (e.Key == Key.Return)
            {
                this.Close();
            }
        }


        private void OnClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
