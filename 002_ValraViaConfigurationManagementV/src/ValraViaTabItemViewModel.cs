using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.Configuration.ValraViaService.Interfaces;
using ValraVia.VsDesign.Framework.Configuration;
using ValraVia.Activities.Support.Enums.Configuration;



namespace ValraVia.Configuration.Management.Views.Models
{
  #region ValraViaTabItemViewModel
  /// <summary>
  /// ValraViaTabItemViewModel keeps all display information for showing and accepting for the ValraVia tab.
  /// </summary>
  public class ValraViaTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
  {
    #region Member variables
    string m_NetEPayHostAddress = string.Empty;
    string m_NetEPayMerchantId = string.Empty;
    /// <summary>
    /// Elements are cast to TerminalType wherever they are read, so only TerminalType instances may
    /// be placed in this list.
    /// </summary>
    LinkedList<object> m_TerminalTypes = null;
    int m_TerminalTypeSelectedIndex = 0;
    object m_TerminalTypeSelectedValue = null;
    int? m_MinimumSerialPortNumber = null;
    int? m_MaximumSerialPortNumber = null;
    int? m_SerialPortNumberSelectedValue = null;
    bool m_bSerialPortNumberIsEnabled = false;
    bool m_bShowScannedItem = false;
    bool m_bEnableLogging = false;
    bool m_bShowMerchantId = false;
    bool m_bRequireSignatureVoidReturn = false;
    bool m_bDisableAmountConfirm = false;

    #endregion
    #region Public properties

    /// <summary>
    /// Gets or sets the NetEPay host address for the configured NetEPay merchant.
    /// </summary>
    public string NetEPayHostAddress
    {
      get
      {
        return m_NetEPayHostAddress;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_NetEPayHostAddress != value)
        {
          m_NetEPayHostAddress = value;
          NotifyPropertyChanged("NetEPayHostAddress");
        }
      }
    }

    /// <summary>
    /// Gets or sets the NetEPay merchant identifier for the configured NetEPay merchant.
    /// </summary>
    public string NetEPayMerchantId
    {
      get
      {
        return m_NetEPayMerchantId;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_NetEPayMerchantId != value)
        {
          m_NetEPayMerchantId = value;
          NotifyPropertyChanged("NetEPayMerchantId");
        }
      }
    }

    /// <summary>
    /// Gets or sets the available terminal types to select for it's merchant.
    /// </summary>
    public LinkedList<object> TerminalTypes
    {
      get
      {
        return m_TerminalTypes;
      }
      // As with the other list setters, the list is replaced and notified only when the new one
      // differs in count, sequence or null state.
      set
      {
        Boolean bChanged = false;
        if (value != null)
        {
          if (m_TerminalTypes != null)
          {
            // Check to see if they are the same
            if (m_TerminalTypes.Count != value.Count)
            {
              bChanged = true;
            }
            else
                if (m_TerminalTypes.SequenceEqual(value) != true)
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
          if (m_TerminalTypes != null)
            bChanged = true;
        }

        if (true == bChanged)
        {
          m_TerminalTypes = value;
          NotifyPropertyChanged("TerminalTypes");
        }
      }
    }

    /// <summary>
    /// Gets or sets which terminal type is selected for the merchant.
    /// </summary>
    public int TerminalTypeSelectedIndex
    {
      get
      {
        return m_TerminalTypeSelectedIndex;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_TerminalTypeSelectedIndex != value)
        {
          m_TerminalTypeSelectedIndex = value;
          // The event is raised before the selected value is updated; setting the value then looks
          // up the index again, finds it equal, and the recursion stops.
          NotifyPropertyChanged("TerminalTypeSelectedIndex");

          // If you get this notification, you need to update the selected terminal type based on the index value
          if (this.TerminalTypes != null)
          {
            var terminalTypes = new List<TerminalType>(this.TerminalTypes.Cast<TerminalType>());
            // ElementAtOrDefault returns null for an index outside the list, such as -1, which
            // leaves the selected value and the serial state unchanged.
            var selectedTerminalType = terminalTypes.ElementAtOrDefault(this.TerminalTypeSelectedIndex);

            if (selectedTerminalType != null)
            {
              // Test to see if the selected terminal type is equal to the "Serial Port" choice which will enable the serial port number fields
              if (0 == selectedTerminalType.Description.CompareTo(GlobalConstants.SerialTerminalDescriptor))
              {
                this.SerialPortNumberIsEnabled = true;
              }
              else
              {
                this.SerialPortNumberIsEnabled = false;
              }

              this.TerminalTypeSelectedValue = selectedTerminalType;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets which terminal type value is selected for the merchant.
    /// </summary>
    public Object TerminalTypeSelectedValue
    {
      get
      {
        return m_TerminalTypeSelectedValue;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (true == ((value == null) && (m_TerminalTypeSelectedValue == null)))
        {
          // Do nothing
        }
        else
        if (true == ((value == null) || (m_TerminalTypeSelectedValue == null)))
        {
          m_TerminalTypeSelectedValue = value;

          // Update the terminal type selected value and index
          UpdateTerminalTypeSelectedIndex();

          NotifyPropertyChanged("TerminalTypeSelectedValue");
        }
        else
        {
          // The comparison is by reference on object, so only a different instance counts as a
          // change.
          if (m_TerminalTypeSelectedValue != value)
          {
            m_TerminalTypeSelectedValue = value;

            // Update the terminal type selected value and index
            UpdateTerminalTypeSelectedIndex();

            NotifyPropertyChanged("TerminalTypeSelectedValue");
           }
        }
      }
    }

    /// <summary>
    /// Gets or sets the minimum serial port number that can be selected as the serial port number value.
    /// </summary>
    public int? MinimumSerialPortNumber
    {
      get
      {
        return m_MinimumSerialPortNumber;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_MinimumSerialPortNumber != value)
        {
          m_MinimumSerialPortNumber = value;
          NotifyPropertyChanged("MinimumSerialPortNumber");
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum serial port number that can be selected as the serial port number value.
    /// </summary>
    public int? MaximumSerialPortNumber
    {
      get
      {
        return m_MaximumSerialPortNumber;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_MaximumSerialPortNumber != value)
        {
          m_MaximumSerialPortNumber = value;
          NotifyPropertyChanged("MaximumSerialPortNumber");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the serial port number is enabled or not for selection and editing.
    /// </summary>
    public bool SerialPortNumberIsEnabled
    {
      get
      {
        return m_bSerialPortNumberIsEnabled;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bSerialPortNumberIsEnabled != value)
        {
          m_bSerialPortNumberIsEnabled = value;

          // If the serial port number is not enabled, then reset the numbers to default, the range
          // a load gives, so enabling it again saves a range the next load can read
          if (false == m_bSerialPortNumberIsEnabled)
          {
            this.MinimumSerialPortNumber = 1;
            this.MaximumSerialPortNumber = 20;
          }

          NotifyPropertyChanged("SerialPortNumberIsEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the serial port number selected value.
    /// </summary>
    public int? SerialPortNumberSelectedValue
    {
      get
      {
        return m_SerialPortNumberSelectedValue;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_SerialPortNumberSelectedValue != value)
        {
          m_SerialPortNumberSelectedValue = value;
          NotifyPropertyChanged("SerialPortNumberSelectedValue");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the scanned item multi-line edit will be populated with the scanned item from a ValraVia activity.
    /// </summary>
    public bool ShowScannedItem
    {
      get
      {
        return m_bShowScannedItem;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bShowScannedItem != value)
        {
          m_bShowScannedItem = value;
          NotifyPropertyChanged("ShowScannedItem");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the merchant id multi-line edit will be populated with the merchant id from a ValraVia activity.
    /// </summary>
    public bool ShowMerchantId
    {
      get
      {
        return m_bShowMerchantId;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bShowMerchantId != value)
        {
          m_bShowMerchantId = value;
          NotifyPropertyChanged("ShowMerchantId");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether logging is enabled.
    /// </summary>
    public bool EnableLogging
    {
      get
      {
        return m_bEnableLogging;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bEnableLogging != value)
        {
          m_bEnableLogging = value;
          NotifyPropertyChanged("EnableLogging");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the "Requires signature" field is checked or not on the tender void or return.
    /// </summary>
    public bool RequireSignatureVoidReturn
    {
      get
      {
        return m_bRequireSignatureVoidReturn;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bRequireSignatureVoidReturn != value)
        {
          m_bRequireSignatureVoidReturn = value;
          NotifyPropertyChanged("RequireSignatureVoidReturn");
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the "Disable amount confirm" field is checked or not on the tender credit.
    /// </summary>
    public bool DisableAmountConfirm
    {
      get
      {
        return m_bDisableAmountConfirm;
      }
      set
      {
        // Test to see if the value is not equal, only then do you need to notify
        if (m_bDisableAmountConfirm != value)
        {
          m_bDisableAmountConfirm = value;
          NotifyPropertyChanged("DisableAmountConfirm");
        }
      }
    }

    /// <summary>
    /// Gets the selected terminal type.
    /// </summary>
    public TerminalType SelectedTerminalType
    {
      get
      {
        // This cast throws when the selected value is not a TerminalType; when the value is null
        // it returns null.
        return (TerminalType)m_TerminalTypeSelectedValue;
      }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Loads the configuration data from a location.
    /// </summary>
    public void LoadConfiguration()
    {
      this.NetEPayHostAddress = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectNetEposHost);
      this.NetEPayMerchantId = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectMerchantId);

      // Check if the serial port is enabled or not, since if it is, you will need to load the serial port settings
      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectUseSerialPort) == "Yes")
      {
        // Enabling comes before setting the range, because disabling resets the minimum and
        // maximum; the else branch sets the defaults after disabling for the same reason.
        this.SerialPortNumberIsEnabled = true;
        this.MinimumSerialPortNumber = Int32.Parse(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MinKey));
        this.MaximumSerialPortNumber = Int32.Parse(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MaxKey));
      }
      else
      {
        this.SerialPortNumberIsEnabled = false;
        this.MinimumSerialPortNumber = 1;
        this.MaximumSerialPortNumber = 20;
      }

      // The port number is always parsed, even when the serial port is off, so missing or
      // non-numeric text makes Int32.Parse throw.
      this.SerialPortNumberSelectedValue = Int32.Parse(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2Key));

      // Only the exact text "Yes" turns an option on; anything else, including "yes", turns it
      // off.
      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.EnableLogging) == "Yes")
      {
        this.EnableLogging = true;
      }
      else
      {
        this.EnableLogging = false;
      }

      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayScanned) == "Yes")
      {
        this.ShowScannedItem = true;
      }
      else
      {
        this.ShowScannedItem = false;
      }

      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayMerchant) == "Yes")
      {
        this.ShowMerchantId = true;
      }
      else
      {
        this.ShowMerchantId = false;
      }

      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialRequireSignatureCheckBoxVoidReturnKey) == "Yes")
      {
        this.RequireSignatureVoidReturn = true;
      }
      else
      {
        this.RequireSignatureVoidReturn = false;
      }

      if (CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialAmountDisableCheckBoxKey) == "Yes")
      {
        this.DisableAmountConfirm = true;
      }
      else
      {
        this.DisableAmountConfirm = false;
      }
    }

    /// <summary>
    /// Validates the input and returns true if the validation passes or false otherwise.
    /// </summary>
    /// <returns>True if the validation passes or false otherwise.</returns> 
    public ViewModelValidationResult ValidateInput()
    {
      return new ViewModelValidationResult() { Result = true, OptionalMessage = "ValraVia configuration validated successfully." };
    }

    /// <summary>
    /// Determines if the proposed update is different from the previous configuration.
    /// </summary>
    /// <returns>True if the proposed configuration is different from the existing one otherwise false if they are the same.</returns>
    public bool InputHasChanged()
    {
      bool bStatus = false;

      // Create a collection of the ValraVia Connect items
      var valraViaConnectCollection = new List<string>()
      {
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectNetEposHost),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectMerchantId),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectTerminalType),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectUseSerialPort),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayScanned),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayMerchant),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialRequireSignatureCheckBoxVoidReturnKey),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialAmountDisableCheckBoxKey),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.EnableLogging)

      };

      // Add the serial port collection of the EEP terminal only if the serial port is enabled
      // Otherwise when you turn off the serial port, it results in a warning of changes which is incorrect
      if (0 != CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectUseSerialPort).CompareTo("No"))
      {
        valraViaConnectCollection.Add(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MinKey));
        valraViaConnectCollection.Add(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MaxKey));
        valraViaConnectCollection.Add(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2Key));
      }

      // Create a collection of the view model software version items
      var viewModelValraViaCollection = new List<string>()
      {
        this.NetEPayHostAddress,
        this.NetEPayMerchantId,
        this.TerminalTypeSelectedValue?.ToString(),
        (this.SerialPortNumberIsEnabled) ? "Yes" : "No",
        (this.ShowScannedItem) ? "Yes" : "No",
        (this.ShowMerchantId) ? "Yes" : "No",
        (this.RequireSignatureVoidReturn) ? "Yes" : "No",
        (this.DisableAmountConfirm) ? "Yes" : "No",
        (this.EnableLogging) ? "Yes" : "No"
      };
      
      if (this.SerialPortNumberIsEnabled == true)
      {
        viewModelValraViaCollection.Add(this.MinimumSerialPortNumber.ToString());
        viewModelValraViaCollection.Add(this.MaximumSerialPortNumber.ToString());
        viewModelValraViaCollection.Add(this.SerialPortNumberSelectedValue.ToString());
      }
      
      // Compare the lists and if they are the same then there is no change
      if (valraViaConnectCollection.SequenceEqual(viewModelValraViaCollection) == false)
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
      // Update all of the configuration fields, for the most part the configuration is stored as a string, so you need to convert
      // the value coming in on NotifyPropertyChange to a string since it can be int, true/false, etc...
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectNetEposHost, this.NetEPayHostAddress);
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectMerchantId, this.NetEPayMerchantId);

      // Check the terminal type, however, if none is selected, we will default to the first one in the list which will be the Serial port
      if (this.TerminalTypeSelectedValue == null)
      {
        // This will pick the first element in the TerminalTypes LinkedList
        var terminalType = TerminalTypes.ElementAt(0);
        // Assigning through the property also moves the selected index and sets the serial port
        // state to match this terminal type.
        this.TerminalTypeSelectedValue = terminalType;
      }

      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectTerminalType, this.TerminalTypeSelectedValue.ToString());

      // Set the config key 'IsV2'
      var pConfig = this.SelectedTerminalType.GetPConfigDescriptor();
      CurrentConfigurationRepository.SetConfigurationValueInList(EftConstants.EftSectionName,
          EftConstants.IsV2, Convert.ToString(pConfig.IsV2));

      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectUseSerialPort, this.SerialPortNumberIsEnabled ? "Yes" : "No");

      // Port settings are written only while the serial port is enabled; otherwise the previously
      // stored values stay.
      if (this.SerialPortNumberIsEnabled == true)
      {
        CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MinKey, this.MinimumSerialPortNumber.ToString());
        CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2MaxKey, this.MaximumSerialPortNumber.ToString());
        CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SerialEftPortV2Key, this.SerialPortNumberSelectedValue.ToString());
      }

      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.EnableLogging, this.EnableLogging ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayScanned, this.ShowScannedItem ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectDisplayMerchant, this.ShowMerchantId ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialRequireSignatureCheckBoxVoidReturnKey, this.RequireSignatureVoidReturn ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.SpecialAmountDisableCheckBoxKey, this.DisableAmountConfirm ? "Yes" : "No");
    }

    /// <summary>
    /// Performs the parameter download process of ValraVia.
    /// </summary>
    /// <returns>A ViewModelValidationResult indicating parameter download process.</returns>
    public ViewModelValidationResult PerformParameterDownload()
    {
      // Always reports success and does nothing else.
      return new ViewModelValidationResult() { Result = true, OptionalMessage = "Emulating ValraVia parameter download." };
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Updates the terminal type selected index from the selected terminal type value.
    /// </summary>
    private void UpdateTerminalTypeSelectedIndex()
    {
      // If you get this notification, you need to update the selected terminal type index  
      if (this.TerminalTypes != null)
      {
        var selectedTerminalType = this.TerminalTypeSelectedValue as TerminalType;

        if (selectedTerminalType != null)
        {
          var terminalTypes = new List<TerminalType>(this.TerminalTypes.Cast<TerminalType>());
          int terminalTypeIndex = terminalTypes.IndexOf(selectedTerminalType);
          // A value not found in the list leaves the index and the serial state unchanged.
          if (terminalTypeIndex >= 0)
          {
            // Setting the index goes back through TerminalTypeSelectedIndex, which finds the value
            // already equal and stops.
            this.TerminalTypeSelectedIndex = terminalTypeIndex;

            // Test to see if the selected terminal type is equal to the "Serial Port" choice which will enable the serial port number fields
            if (0 == selectedTerminalType.Description.CompareTo(GlobalConstants.SerialTerminalDescriptor))
            {
              this.SerialPortNumberIsEnabled = true;
            }
            else
            {
              this.SerialPortNumberIsEnabled = false;
            }
          }
        }
      }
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
