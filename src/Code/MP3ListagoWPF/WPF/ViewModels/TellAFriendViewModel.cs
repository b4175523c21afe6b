namespace MP3ListagoWPF.ViewModels
{
	class TellAFriendViewModel : ViewModelBase
	{
		public TellAFriendViewModel(Mp3ListagoViewModel mp3ListagoViewModel)
		{
			MP3ListagoViewModel = mp3ListagoViewModel;
		}

		public Mp3ListagoViewModel MP3ListagoViewModel { get; set; }

	}
}
