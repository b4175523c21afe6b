/*
 * Base class for view models that raises PropertyChanged and captures the application's
 * dispatcher, exposing replaceable delegates that run an action on it either blocking (Invoke) or
 * queued (BeginInvoke).
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace MP3ListagoWPF.ViewModels
{
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		protected ViewModelBase()
		{
			// Needs a running Application, because Application.Current is null without one and
			// this line would throw.
			Dispatcher = Application.Current.Dispatcher;

			DispatcherActionInvoke = uiAction => Dispatcher.Invoke(
				new Action(() => { uiAction.Invoke(); }));

			DispatcherActionBeginInvoke = uiAction => Dispatcher.BeginInvoke(
				new Action(() => { uiAction.Invoke(); }));
		}

		public Dispatcher Dispatcher { get; private set; }

		public Action<Action> DispatcherActionInvoke { get; set; }
		public Action<Action> DispatcherActionBeginInvoke { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			HandlePropertyChanged(propertyName);
		}

		private void HandlePropertyChanged(string propertyName)
		{
			// Copying the handler first keeps the null check and the call consistent if a
			// subscriber leaves in between.
			var handler = PropertyChanged;
			if (handler != null)
			{
				var args = new PropertyChangedEventArgs(propertyName);
				handler(this, args);
			}
		}
	}
}
