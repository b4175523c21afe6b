/*
 * Names three comparison kinds, each with an explicit number, 0 to 2.
 */
namespace MP3ListagoWPF.Converters
{
    public enum ComparisonType
    {
        Equality = 0,
        LessThan = 1,
        GreaterThan = 2,
    }
}
