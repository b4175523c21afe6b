/*
 * Names criteria for matching types: exact, or assignable either direction.
 */
namespace MP3ListagoWPF.Converters
{
    public enum TypeMatchCriteria
    {
        Exact = 0,
        AssignableFrom = 1,
        AssignableTo = 2,
        AssignableEitherWay = 3,
    }
}
