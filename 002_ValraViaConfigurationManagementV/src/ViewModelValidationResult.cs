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
