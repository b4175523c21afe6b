/*
 * Code-behind for a project-editing window that passes its work to an EditProjectViewModel found
 * in DataContext. On load it gives the view model the project-name TextBox, and pressing Enter
 * there runs the rename command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using MP3ListagoWPF.ViewModels;

namespace MP3ListagoWPF.Views
{
    /// <summary>
    /// Interaction logic for EditProjectView.xaml
    /// </summary>
    public partial class EditProjectView : Window
    {
        public EditProjectView()
        {
            InitializeComponent();
        }

        private void OnLoaded(Object sender, RoutedEventArgs e)
        {
            // DataContext must be set before Loaded, or the view model never gets the TextBox.
            EditProjectViewModel viewModel = DataContext as EditProjectViewModel;
            if (viewModel != null)
                viewModel.RenameProjectTextBox = ProjectNameTextBox;
        }

        // When 'Enter' is pressed in the TextBox, update the project name.
        private void ProjectNameTextBox_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) // ENTER key
            {
                // If DataContext is not an EditProjectViewModel, Enter does nothing.
                EditProjectViewModel viewModel = DataContext as EditProjectViewModel;
                if (viewModel != null)
                    viewModel.RenameProjectCommand.Execute(null);
            }
        }

    }
}
