// Stand-in for the card IIN details the dsiEMVX control reports after a transaction.
namespace DSIEMVXLib
{
    /// <summary>
    /// Card type and entry mode of the last card the control handled.
    /// </summary>
    public class CardIin
    {
        public string CardType { get; set; }

        public string EntryMode { get; set; }
    }
}
