using ValraVia.Configuration.Management.Views.Models;

namespace ValraVia.Configuration.Management.Views.Interfaces
    {
    /// <summary>
    /// A tab of the configuration window: loaded when the window opens and, on Save, checked for a
    /// change, validated and written back.
    /// </summary>
    public interface IConfigurationViewModel
        {
        void LoadConfiguration();

        ViewModelValidationResult ValidateInput();

        bool InputHasChanged();

        void UpdateConfiguration();
        }
    }
