namespace ValraVia.Configuration.Management.Views.Models
    {
    /// <summary>
    /// Result of a view model check; the parameterless constructor means valid, with empty caption
    /// and message.
    /// </summary>
    public class ViewModelValidationResult
        {
        public bool ValidInput { get; set; }

        public string Caption { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// ValidInput under the name the Advanced, Gift card and ValraVia tabs use.
        /// </summary>
        public bool Result { get { return ValidInput; } set { ValidInput = value; } }

        /// <summary>
        /// Message under the name the Advanced, Gift card and ValraVia tabs use.
        /// </summary>
        public string OptionalMessage { get { return Message; } set { Message = value; } }

        public ViewModelValidationResult()
            {
            ValidInput = true;
            Caption = string.Empty;
            Message = string.Empty;
            }

        public ViewModelValidationResult(bool validInput, string caption, string message)
            {
            ValidInput = validInput;
            Caption = caption;
            Message = message;
            }
        }
    }
