/*
 * Error message window that closes on Enter or through a click handler.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for MyMessageBoxErrorView.xaml
    /// </summary>
    public partial class MyMessageBoxErrorView : Window
    {
        public MyMessageBoxErrorView()
        {
            InitializeComponent();
        }

        private void OnKeyDown(Object sender, KeyEventArgs e)
        {
            // Only Return closes the window; other keys are ignored.
            if (e.Key == Key.Return) // ENTER key
                Close();
        }

        private void OnClicked(Object sender, RoutedEventArgs e)
        {
            // Same result as Enter, for whatever control the XAML wires here.
            Close();
        }

    }
}
