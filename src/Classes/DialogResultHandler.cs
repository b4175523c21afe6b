/*
 * Holds a DialogResults value that can be read or replaced after construction.
 */
namespace MP3ListagoWPF.Classes
{
    public class DialogResultHandler
    {
        public DialogResultHandler(DialogResults dialogResults)
        {
            DialogResults = dialogResults;
        }

        public DialogResults DialogResults { get; set; }
    }
}
