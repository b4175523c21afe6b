/*
 * Names ways of hiding elements, and All/Any modes for combining several values.
 */
namespace MP3ListagoWPF.Converters
{
    public enum InvisibleMode
    {
        Collapsed = 0,
        Hidden = 1,
    }

    public enum MultiInvisibleMode
    {
        All = 0,
        Any = 1,
    }
}
