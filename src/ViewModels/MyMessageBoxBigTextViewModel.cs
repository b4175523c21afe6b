namespace MP3ListagoWPF.ViewModels
{
    /// <summary>
    /// The title and message of MyMessageBoxBigTextView.
    /// </summary>
    class MyMessageBoxBigTextViewModel : MyMessageBoxViewModel
    {
        /// <summary>
        /// Adds no members; only the type differs from MyMessageBoxViewModel.
        /// </summary>
        public MyMessageBoxBigTextViewModel(string title, string message)
            : base(title, message)
        {
        }
    }
}
