/*
 * Shows the application's custom modal dialogs. Each method builds a view and pairs it with a
 * matching view model that carries the title, message and any song data. It then sets an owner
 * window and startup position and blocks in ShowDialog until the user closes the dialog. Most
 * overloads use the application's main window as owner, while the overloads with a Window
 * parameter attach the dialog to the caller's window. The Yes/No and Yes/No/Cancel variants give a
 * shared DialogResultHandler to their view model and read the answer from it once the dialog has
 * closed.
 */
using System;
using HundredMilesSoftware.UltraID3Lib;
using System.Collections.Generic;
using System.Windows;
using MP3ListagoWPF.Views;
using MP3ListagoWPF.ViewModels;

namespace MP3ListagoWPF.Classes
{
    internal static class MessageHandler
    {
        /// <summary>
        /// Lists the given songs under a message; the view model gets the list, title and message
        /// together, and the call returns only after the dialog is closed.
        /// </summary>
        public static void ShowMessageBoxWithSongList(List<Song> songsToProcess, string dialogTitle, string message)
        {
            MyMessageBoxWithSongListView myMessageBoxWithSongList = new MyMessageBoxWithSongListView();
            MyMessageBoxWithSongListViewModel messageBoxWithSongListViewModel = new MyMessageBoxWithSongListViewModel(songsToProcess, dialogTitle, message);
            // Making the main window the owner keeps the dialog above that window and lets
            // CenterOwner place it over it.
            myMessageBoxWithSongList.Owner = System.Windows.Application.Current.MainWindow;
            myMessageBoxWithSongList.DataContext = messageBoxWithSongListViewModel;
            myMessageBoxWithSongList.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageBoxWithSongList.ShowDialog();
        }

        /// <summary>
        /// Shows one song together with its UltraID3 tag object in a grid-style dialog; the tag
        /// object is passed straight to the view model.
        /// </summary>
        public static void ShowMessageBoxWithSongGrid(Song songToProcess, UltraID3 ultraId3, string dialogTitle, string dialogMessage)
        {
            MyMessageBoxWithSongGridView myMessageBoxWithSongList = new MyMessageBoxWithSongGridView();
            MyMessageBoxWithSongGridViewModel messageBoxWithSongGridViewModel = new MyMessageBoxWithSongGridViewModel(songToProcess, ultraId3, dialogTitle, dialogMessage);
            myMessageBoxWithSongList.Owner = System.Windows.Application.Current.MainWindow;
            myMessageBoxWithSongList.DataContext = messageBoxWithSongGridViewModel;
            myMessageBoxWithSongList.WindowStartupLocation = WindowStartupLocation.CenterOwner;

            myMessageBoxWithSongList.ShowDialog();
        }

        public static void ShowMessageBox(string title, string message)
        {
            MyMessageBoxView myMessageView = new MyMessageBoxView();
            MyMessageBoxViewModel myMessageBoxViewModel = new MyMessageBoxViewModel(title, message);
            // If assigning the main window as owner throws, the dialog is centered on the screen
            // instead, so the message can still be shown.
            try
            {
                myMessageView.Owner = System.Windows.Application.Current.MainWindow;
                myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            catch (Exception)
            {
                myMessageView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.ShowDialog();
        }

        /// <summary>
        /// Works like the two-argument overload but is owned by the caller's window, and has no
        /// fallback: a failure to set the owner is not caught here.
        /// </summary>
        public static void ShowMessageBox(string title, string message, Window window)
        {
            MyMessageBoxView myMessageView = new MyMessageBoxView();
            MyMessageBoxViewModel myMessageBoxViewModel = new MyMessageBoxViewModel(title, message);
            myMessageView.Owner = window;
            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageView.ShowDialog();
        }

        /// <summary>
        /// Uses a separate left-aligned view and view model; otherwise it matches the main-window
        /// ShowMessageBox, but without the owner fallback.
        /// </summary>
        public static void ShowMessageBoxLeftAligned(string title, string message)
        {
            MyMessageBoxLeftAlignedView myMessageView = new MyMessageBoxLeftAlignedView();
            MyMessageBoxLeftAlignedViewModel myMessageBoxViewModel = new MyMessageBoxLeftAlignedViewModel(title, message); 
            myMessageView.Owner = System.Windows.Application.Current.MainWindow;
            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageView.ShowDialog();
        }

        public static void ShowMessageBoxLeftAligned(string title, string message, Window window)
        {
            MyMessageBoxLeftAlignedView myMessageView = new MyMessageBoxLeftAlignedView();
            MyMessageBoxLeftAlignedViewModel myMessageBoxViewModel = new MyMessageBoxLeftAlignedViewModel(title, message);
            myMessageView.Owner = window;
            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageView.ShowDialog();
        }

        public static DialogResults ShowMessageBoxYesNo(string title, string message)
        {
            // Cancel is the starting answer, so if nothing in the view model changes it before the
            // dialog closes, the caller receives Cancel.
            DialogResultHandler dialogResultHandler = new DialogResultHandler(DialogResults.Cancel);
            MyMessageBoxYesNoView myMessageView = new MyMessageBoxYesNoView();
            // The view model receives both the result holder and the view; the answer is read from
            // the holder only after ShowDialog returns.
            MyMessageBoxYesNoViewModel myMessageBoxViewModel = new MyMessageBoxYesNoViewModel(title, message, dialogResultHandler, myMessageView);
            myMessageView.Owner = System.Windows.Application.Current.MainWindow;
            myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.ShowDialog();

            return dialogResultHandler.DialogResults;
        }

        public static DialogResults ShowMessageBoxYesNoCancel(string title, string message)
        {
            // Starts at Cancel just like the Yes/No variant, so a dialog closed without a recorded
            // choice reports Cancel.
            DialogResultHandler dialogResultHandler = new DialogResultHandler(DialogResults.Cancel);
            MyMessageBoxYesNoCancelView myMessageView = new MyMessageBoxYesNoCancelView();
            MyMessageBoxYesNoCancelViewModel myMessageBoxViewModel = new MyMessageBoxYesNoCancelViewModel(title, message, dialogResultHandler, myMessageView);
            myMessageView.Owner = System.Windows.Application.Current.MainWindow;
            myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.ShowDialog();

            return dialogResultHandler.DialogResults;
        }

        /// <summary>
        /// Big-text dialog with the same owner fallback as ShowMessageBox; InitializeProjects uses
        /// it for the welcome text shown when the settings folder is first created.
        /// </summary>
        public static void ShowMessageBoxBigText(string title, string message)
        {
            MyMessageBoxBigTextView myMessageView = new MyMessageBoxBigTextView();            
            MyMessageBoxBigTextViewModel myMessageBoxViewModel = new MyMessageBoxBigTextViewModel(title, message);
            try
            {
                myMessageView.Owner = System.Windows.Application.Current.MainWindow;
                myMessageView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            catch (Exception)
            {
                myMessageView.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            myMessageView.DataContext = myMessageBoxViewModel;
            myMessageView.ShowDialog();
        }        
    }
}
