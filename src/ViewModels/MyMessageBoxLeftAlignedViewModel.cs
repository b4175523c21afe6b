namespace MP3ListagoWPF.ViewModels
{
    /// <summary>
    /// The title and message of MyMessageBoxLeftAlignedView.
    /// </summary>
    class MyMessageBoxLeftAlignedViewModel : MyMessageBoxViewModel
    {
        /// <summary>
        /// Adds no members; only the type differs from MyMessageBoxViewModel.
        /// </summary>
        public MyMessageBoxLeftAlignedViewModel(string title, string message)
            : base(title, message)
        {
        }
    }
}
