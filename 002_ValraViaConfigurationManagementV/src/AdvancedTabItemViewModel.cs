using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.VsDesign.Framework.Configuration;

namespace ValraVia.Configuration.Management.Views.Models
{
  #region PasswordEntryViewModel
  /// <summary>
  /// PasswordEntryViewModel keeps all display information for showing and accepting password input.
  /// </summary>
  public class PasswordEntryViewModel : INotifyPropertyChanged
  {
    #region Member variables

    /// <summary>
    /// Held as typed and raised through PropertyChanged on every distinct change, so any view bound
    /// to Password sees each keystroke.
    /// </summary>
    private string m_Password;
    /// <summary>
    /// Starts null, so the first non-null list assigned always counts as a change and raises
    /// RegisterNumbers.
    /// </summary>
    private LinkedList<object> m_RegisterNumbers = null;
    private Object m_SelectedRegisterNumberValue = null;
    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the Password used in the password entry view used to access advanced settings.
    /// </summary>
    public string Password
    {
      get
      {
        return m_Password;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_Password != value)
        {
          m_Password = value;
          NotifyPropertyChanged("Password");
        }
      }
    }

    /// <summary>
    /// Gets or sets the register numbers for registers that support ValraVia.
    /// </summary>
    public LinkedList<object> RegisterNumbers
    {
      // Returns the stored list itself, so edits made through it bypass the setter and raise no
      // notification.
      get
      {
        return m_RegisterNumbers;
      }
      set
      {
        // The list is swapped only when it really differs: null to null and equal sequences are
        // ignored, which avoids rebinding the view with the same content.
        Boolean bChanged = false;
        if (value != null)
        {
          // With both lists present, the count is compared first as a cheap test and SequenceEqual
          // runs only when the counts match; SequenceEqual uses each element's default equality.
          if (m_RegisterNumbers != null)
          {
            // Check to see if they are the same
            if (m_RegisterNumbers.Count != value.Count)
            {
              bChanged = true;
            }
            else
              if (m_RegisterNumbers.SequenceEqual(value) != true)
            {
              bChanged = true;
            }
          }
          else
          {
            bChanged = true;
          }
        }
        else
        {
          // Setting null clears a list that was present, and that counts as a change.
          if (m_RegisterNumbers != null)
            bChanged = true;
        }

        if (true == bChanged)
        {
          m_RegisterNumbers = value;
          NotifyPropertyChanged("RegisterNumbers");
        }
      }
    }

    /// <summary>
    /// Gets or sets the selected register number value object.
    /// </summary>
    public object SelectedRegisterNumberValue
    {
      get
      {
        return m_SelectedRegisterNumberValue;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        // The three branches differ only in how null is treated: null to null raises nothing, and a
        // change between null and a value always notifies.
        if (true == ((value == null) && (m_SelectedRegisterNumberValue == null)))
        {
          // Do nothing
        }
        else
          if (true == ((value == null) || (m_SelectedRegisterNumberValue == null)))
        {
          m_SelectedRegisterNumberValue = value;
          NotifyPropertyChanged("SelectedRegisterNumberValue");
        }
        else
        {
          // With both values present this is a reference comparison on object, so an equal value
          // boxed separately still counts as a change and notifies.
          if (m_SelectedRegisterNumberValue != value)
          {
            m_SelectedRegisterNumberValue = value;
            NotifyPropertyChanged("SelectedRegisterNumberValue");
          }
        }
      }
    }

    /// <summary>
    /// Gets a register number from a selected register number value object.
    /// </summary>
    public short SelectedRegisterNumber
    {
      get
      {
        // The register number is derived from the selected row value on every read and is not
        // cached, so it follows SelectedRegisterNumberValue at once.
        return ValraVia.Data.RMS.Repositories.RegisterRepository.GetRegisterNumberFromGridRow(m_SelectedRegisterNumberValue);
      }
    }

    /// <summary>
    /// Gets or sets the Register repository.
    /// </summary>
    public Data.RMS.Repositories.IRegisterRepository RegisterRepository { get; set; }
    #endregion


    #region Public methods

    /// <summary>
    /// Clear the items included in the ViewModel.
    /// </summary>
    private void ClearItems()
    {
      // Set values to NULL
      this.RegisterNumbers = null;
      // Going through the setters rather than the fields means bound views are told when the
      // values are cleared.
      this.SelectedRegisterNumberValue = null;
    }
    #endregion

    #region INotifyPropertyChanged Members
    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// Starts true, so the screen is treated as offline until something sets RMSOffline to false.
    /// </summary>
    private bool m_bRMSOffline = true;
    public bool RMSOffline
    {
      get { return m_bRMSOffline; }
      set
      {
        if (value != m_bRMSOffline)
        {
          m_bRMSOffline = value;
          NotifyPropertyChanged("RMSOffline");
        }
      }
    }
    #endregion
  }
  #endregion



  #region AdvancedTabItemViewModel

  /// <summary>
  /// AdvancedTabItemViewModel keeps all display information for showing and accepting advanced tab information.
  /// </summary>
  public class AdvancedTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
  {
    #region Member variables
    /// <summary>
    /// Every process variable starts as an empty string and its setter turns null into an empty
    /// string, so these fields are never null once the object exists.
    /// </summary>
    string m_sOfflineModeVariable = string.Empty, m_sCreditCardVariable = string.Empty, m_sSignatureInformationVariable = string.Empty;
    string m_sSignatureBitMapVariable = string.Empty, m_sTransactionDetailsVariable = string.Empty;
    #endregion

    #region Public properties
    /// <summary>
    /// Gets or sets the available offline mode process variable.
    /// </summary>
    public string OfflineModeVariable
    {
      get
      {
        return m_sOfflineModeVariable;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_sOfflineModeVariable != value)
        {
          // A null value still passes the inequality test and is stored as an empty string, so the
          // notification carries an empty string rather than null.
          if (value == null)
            m_sOfflineModeVariable = String.Empty;
          else
            m_sOfflineModeVariable = value;

          NotifyPropertyChanged("OfflineModeVariable");
        }
      }
    }

    /// <summary>
    /// Gets or sets the available credit card process variable.
    /// </summary>
    public string CreditCardVariable
    {
      get
      {
        return m_sCreditCardVariable;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_sCreditCardVariable != value)
        {
          // Null is stored as an empty string, the same rule as the other process variables.
          if (value == null)
            m_sCreditCardVariable = String.Empty;
          else
            m_sCreditCardVariable = value;

          NotifyPropertyChanged("CreditCardVariable");
        }
      }
    }

    /// <summary>
    /// Gets or sets the available signature information variable.
    /// </summary>
    public string SignatureInformationVariable
    {
      get
      {
        return m_sSignatureInformationVariable;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_sSignatureInformationVariable != value)
        {
          // Null is stored as an empty string, the same rule as the other process variables.
          if (value == null)
            m_sSignatureInformationVariable = String.Empty;
          else
            m_sSignatureInformationVariable = value;

          NotifyPropertyChanged("SignatureInformationVariable");
        }
      }
    }

    /// <summary>
    /// Gets or sets the available signature bitmap variable.
    /// </summary>
    public string SignatureBitMapVariable
    {
      get
      {
        return m_sSignatureBitMapVariable;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_sSignatureBitMapVariable != value)
        {
          // Null is stored as an empty string, the same rule as the other process variables.
          if (value == null)
            m_sSignatureBitMapVariable = String.Empty;
          else
            m_sSignatureBitMapVariable = value;

          NotifyPropertyChanged("SignatureBitMapVariable");
        }
      }
    }

    /// <summary>
    /// Gets or sets the available transaction details variable.
    /// </summary>
    public string TransactionDetailsVariable
    {
      get
      {
        return m_sTransactionDetailsVariable;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_sTransactionDetailsVariable != value)
        {
          // Null is stored as an empty string, the same rule as the other process variables.
          if (value == null)
            m_sTransactionDetailsVariable = String.Empty;
          else
            m_sTransactionDetailsVariable = value;

          NotifyPropertyChanged("TransactionDetailsVariable");
        }
      }
    }              
    #endregion

    #region Public methods
    /// <summary>
    /// Loads the configuration data from a location.
    /// </summary>
    public void LoadConfiguration()
    {
      // Load each of the process variables
      if (CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.ProcessVariableGenericKeyName).Count >= 5)
      {
        // Values are read only when the list holds at least five entries; otherwise all five
        // fields keep their current values, which start as empty strings.
        this.OfflineModeVariable = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableOfflineModeType);
        this.CreditCardVariable = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableCreditCardType);
        this.SignatureInformationVariable = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureInformationType);
        this.SignatureBitMapVariable = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureBitMapType);
        this.TransactionDetailsVariable = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableTransactionDetailsType);
      }
    }

    /// <summary>
    /// Validates the input and returns true if the validation passes or false otherwise.
    /// </summary>
    /// <returns>True if the validation passes or false otherwise.</returns> 
    public ViewModelValidationResult ValidateInput()
    {
      // Starts as a pass; each failed check below replaces the result and returns at once, so only
      // the first failure is reported.
      ViewModelValidationResult vmvr = new ViewModelValidationResult() { Result = true, OptionalMessage = "Advanced configuration validated successfully." };

      // Create a collection of the process variables
      var pvCollection = new List<string>()
      {
        this.OfflineModeVariable,
        this.CreditCardVariable,
        this.SignatureInformationVariable,
        this.SignatureBitMapVariable,
        this.TransactionDetailsVariable
      };

      // Use linq to determine if there are any duplicates
      var duplicates = pvCollection.Where(this.DetermineValidityOfProcessVariable).Select(Int32.Parse).GroupBy(i => i).Where(gp => gp.Count() > 1).ToList();
      // Only values that parse as non-negative integers enter the duplicate test, so "5" and "05"
      // count as the same number 5 and are rejected, while two blank fields are not treated as
      // duplicates here and are caught later by the per-field checks instead.
      if (duplicates.Count != 0)
      {
        vmvr.Result= false;
        vmvr.OptionalMessage = "Duplicate process variables defined.  Please correct this issue and try again.";
        return vmvr;
      }

      // Validate each process variable
      if (this.DetermineValidityOfProcessVariable(this.OfflineModeVariable) == false)
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Invalid process variable entered in [Offline mode].  Please correct this issue and try again.";
        return vmvr;
      }

      if (this.DetermineValidityOfProcessVariable(this.CreditCardVariable) == false)
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Invalid process variable entered in [Credit card].  Please correct this issue and try again.";
        return vmvr;
      }

      if (this.DetermineValidityOfProcessVariable(this.SignatureInformationVariable) == false)
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Invalid process variable entered in [Signature information].  Please correct this issue and try again.";
        return vmvr;
      }

      if (this.DetermineValidityOfProcessVariable(this.SignatureBitMapVariable) == false)
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Invalid process variable entered in [Signature bitmap].  Please correct this issue and try again.";
        return vmvr;
      }

      if (this.DetermineValidityOfProcessVariable(this.TransactionDetailsVariable) == false)
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Invalid process variable entered in [Transaction details].  Please correct this issue and try again.";
        return vmvr;
      }

      return vmvr;
    }

    /// <summary>
    /// Determines if the proposed update is different from the previous configuration.
    /// </summary>
    /// <returns>True if the proposed configuration is different from the existing one otherwise false if they are the same.</returns>
    public bool InputHasChanged()
    {
      // Reports a change as soon as any of the five stored strings differs from its field, with
      // position mattering in the comparison.
      bool bStatus = false;

      // Create a collection of the current process variable values
      var savedPVCollection = new List<string>()
      {
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableOfflineModeType),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableCreditCardType),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureInformationType),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureBitMapType),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableTransactionDetailsType),
      };

      // Create a collection of the process variable values in the view model
      var viewModelPVCollection = new List<string>()
      {
        this.OfflineModeVariable,
        this.CreditCardVariable,
        this.SignatureInformationVariable,
        this.SignatureBitMapVariable,
        this.TransactionDetailsVariable
      };

      // Compare the lists and if they are the same then there is no change
      if (savedPVCollection.SequenceEqual(viewModelPVCollection) == false)
      {
        bStatus = true;
      }

      // Determine it the configuration has changed
      return bStatus;
    }

    /// <summary>
    /// Updates the configuration repository.
    /// </summary>
    public void UpdateConfiguration()
    {
      // Writes change only the repository in memory; nothing is stored until SaveConfiguration
      // calls SaveStore.
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableOfflineModeType, this.OfflineModeVariable);
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableCreditCardType, this.CreditCardVariable);
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureInformationType, this.SignatureInformationVariable);
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableSignatureBitMapType, this.SignatureBitMapVariable);
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ProcessVariableGenericKeyName, GlobalConstants.ProcessVariableTransactionDetailsType, this.TransactionDetailsVariable);
    }


    /// <summary>
    /// Saves the configuration repository data changes.
    /// </summary>
    public void SaveConfiguration()
    {
      CurrentConfigurationRepository.SaveStore();
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Determines if a process variable can be converted to an integer.
    /// </summary>
    /// <param name="sValue">string value for integer process variable</param>
    /// <returns>bool value indicating if valid process variable</returns>
    private bool DetermineValidityOfProcessVariable(string sValue)
    {
      // Valid means Int32.TryParse succeeds and the value is zero or greater. Null, empty,
      // whitespace and out-of-range text fail, and so does "-1".
      bool bStatus = true;
      int processVariable = 0;

      // See if the process variable can be converted to an int.
      if (Int32.TryParse(sValue, out processVariable) == true)
      {
        // Verify the process variable is not negative
        if (processVariable < 0)
        {
          bStatus = false;  // A process variable cannot be negative
        }
      }
      else
      {
        // This branch also covers text outside the Int32 range, for example "3000000000".
        bStatus = false;    // A process variable cannot be null and must also be an integer
      }

      // Return the status
      return bStatus;
    }
    #endregion

    #region INotifyPropertyChanged Members
    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion
  }
  #endregion
}
