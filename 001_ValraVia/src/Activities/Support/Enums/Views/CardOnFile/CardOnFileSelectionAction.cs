/*
 * What the user chose when selecting a card on file, or InvalidCard; Unknown is zero.
 */
namespace ValraVia.Activities.Support.Enums.Views.CardOnFile
{
    public enum CardOnFileSelectionAction
    {
        Unknown =0,
        UseExistingCard =1,
        UseNewCard =2,
        Cancel =3,
        InvalidCard =4
    }
}
