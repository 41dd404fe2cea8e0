namespace ValraVia.Activities.Support.DTO.CO3.Buttons
    {
    /// <summary>
    /// A custom button of the custom button data file; TenderType 21 is a debit (EBT) button.
    /// </summary>
    public class Button
        {
        public string DisplayText { get; set; }

        public string ButtonName { get; set; }

        public int ButtonType { get; set; }

        public int Enabled { get; set; }

        public int StoreId { get; set; }

        public int TenderType { get; set; }
        }
    }
