/*
 * How card data was entered; the card-on-file builder always records Chip (3).
 */
namespace ValraVia.Activities.Support.Enums.Eft.Gallaria
{
    public enum GallariaEntryMethod
    {
        NotDefined = 0,
        Swiped = 1,
        Manual = 2,
        Chip =3
    }
}
