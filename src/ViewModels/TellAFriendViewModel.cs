/*
 * Backs the tell-a-friend dialog: the address the user types is held in EmailText, and GoCommand
 * passes a mailto link carrying the TellAFriendText string as its body to the system's default
 * mail handler, then closes the window given at construction. A blank or whitespace address shows
 * a message and leaves the dialog open. If the launch fails, the exception is logged and reported
 * before the window closes. CancelCommand only closes the window.
 */
using System;
using System.Diagnostics;
using System.Windows.Input;
using MP3ListagoWPF.Classes;
using MP3ListagoWPF.Resources;
using MP3ListagoWPF.Views;

namespace MP3ListagoWPF.ViewModels
{
	class TellAFriendViewModel : ViewModelBase
	{
		private TellAFriendView _tellAFriendView;
		private string _emailText;

		public TellAFriendViewModel(Mp3ListagoViewModel mp3ListagoViewModel, TellAFriendView tellAFriendView)
		{
			Mp3ListagoViewModel = mp3ListagoViewModel;
			_tellAFriendView = tellAFriendView;

			CreateCommands();
		}

		public Mp3ListagoViewModel Mp3ListagoViewModel { get; set; }

		/// <summary>
		/// The friend's e-mail address.
		/// </summary>
		public string EmailText
		{
			get { return _emailText; }
			set
			{
				_emailText = value;
				OnPropertyChanged("EmailText");
			}
		}

		public ICommand GoCommand { get; set; }

		public ICommand CancelCommand { get; set; }

		private void CreateCommands()
		{
			GoCommand = new CommandBase(
				arg =>
				{
					if (String.IsNullOrWhiteSpace(EmailText))
					{
						MessageHandler.ShowMessageBox(AppStrings.MsgBoxTellAFriend_DialogTitle, AppStrings.ErrorMustEnterEmail, _tellAFriendView);
						return;
					}

					try
					{
						// The address is only trimmed, while the body is percent-encoded so that
						// spaces and punctuation survive inside the URI.
						Process.Start("mailto:" + EmailText.Trim() + "?body=" + Uri.EscapeDataString(AppStrings.TellAFriendText));
					}
					catch (Exception exception)
					{
						ErrorLogging.WriteToLog(exception);
						MessageHandler.ShowMessageBox(AppStrings.TitleEmailProblem, AppStrings.ErrorNoDefaultEmailClientTellAFriend, _tellAFriendView);
					}

					_tellAFriendView.Close();
				},
				arg => true
			);

			CancelCommand = new CommandBase(
				arg =>
				{
					_tellAFriendView.Close();
				},
				arg => true
			);
		}
	}
}
