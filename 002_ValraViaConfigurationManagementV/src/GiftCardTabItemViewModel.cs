using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ValraVia.Configuration.Management.Views.Interfaces;
using ValraVia.VsDesign.Framework.Configuration;

namespace ValraVia.Configuration.Management.Views.Models
{
  #region GiftCardTabItemViewModel

  /// <summary>
  /// GiftCardTabItemViewModel keeps all display information for showing and accepting gift card tab information.
  /// </summary>
  public class GiftCardTabItemViewModel : INotifyPropertyChanged, IConfigurationViewModel
  {
    #region Member variables
    /// <summary>
    /// Created empty and not null, so LoadConfiguration, Count and AddLast can be used before
    /// anything assigns GiftCardItems.
    /// </summary>
    private LinkedList<GiftCardItemViewModel> m_GiftCardItems = new LinkedList<GiftCardItemViewModel>();
    /// <summary>
    /// Set to -1 whenever the selection changes and then moved to the position of the first item
    /// with the same Name.
    /// </summary>
    private Int32 m_iSelectedGiftCardItemIndex = 0;
    private GiftCardItemViewModel m_SelectedGiftCardItem = null;

    /// <summary>
    /// Temporary copy of the user selected gift card for editing 
    /// </summary>
    private GiftCardItemViewModel m_DisplayedGiftCardItem = null;

    private Boolean? m_bGiftCardReloadActionEnabled = null;
    private Boolean? m_bGiftSecurityLevelEnabled = null;
    private Boolean m_bGiftCardItemDetailsEnabled = false;
    private Boolean m_bRemoveGiftCardItemButtonEnabled = false;
    /// <summary>
    /// The default level of 3 is also used when the stored level is outside 1 to 3.
    /// </summary>
    private Int32 m_iSecurityLevel = 3;
    private Boolean m_bGiftCardsEnabled = false;
    #endregion

    #region Public properties

    /// <summary>
    /// Gets or sets the list of all Gift Card Items that can be processed by the ValraVia activities.
    /// </summary>
    public LinkedList<GiftCardItemViewModel> GiftCardItems
    {
      get
      {
        return m_GiftCardItems;
      }
      // The list is replaced only when the new one differs in count or in element order and
      // equality, or when it moves between null and not null.
      set
      {
        Boolean bChanged = false;
        if (value != null)
        {
          if (m_GiftCardItems != null)
          {
            // Check to see if they are the same
            if (m_GiftCardItems.Count != value.Count)
            {
              bChanged = true;
            }
            else
              if (m_GiftCardItems.SequenceEqual(value) != true)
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
          if (m_GiftCardItems != null)
            bChanged = true;
        }

        if (true == bChanged)
        {
          m_GiftCardItems = value;
          NotifyPropertyChanged("GiftCardItems");
        }
      }
    }

    /// <summary>
    /// Gets or sets the index value in the Gift Card Items list of the selected item.
    /// </summary>
    public Int32 SelectedGiftCardItemIndex
    {
      get
      {
        return m_iSelectedGiftCardItemIndex;
      }
      set
      {
        if (m_iSelectedGiftCardItemIndex != value)
        {
          m_iSelectedGiftCardItemIndex = value;
          NotifyPropertyChanged("SelectedGiftCardItemIndex");
        }
      }
    }

    /// <summary>
    /// Gets or sets the selected Gift Card Item model for adding, editing or removing.
    /// </summary>
    public GiftCardItemViewModel SelectedGiftCardItem
    {
      get
      {
        return m_SelectedGiftCardItem;
      }
      // Order matters here: the index is reset to -1 before DisplayNewGiftCardItem rebuilds the
      // displayed copy, and is then set from the first item whose Name matches.
      set
      {
        if (m_SelectedGiftCardItem != value)
        {
          m_SelectedGiftCardItem = value;
          this.SelectedGiftCardItemIndex = -1;
          NotifyPropertyChanged("SelectedGiftCardItem");

          // The displayed copy is rebuilt from the new selection; with no selection it is rebuilt
          // from whatever was displayed before, or from the defaults when nothing was.
          if (value != null)
            m_DisplayedGiftCardItem = value;
          DisplayNewGiftCardItem();
          var currentItemNameToSelect = SelectedGiftCardItem?.Name;

          // search for the selected Gift Card Item in Gift Card Items, then set SelectedGiftCardItemIndex
          // to its position in this.GiftCardItems
          for (var i = 0; i < this.GiftCardItems.Count; i++)
          {
            // Items are matched by Name only, so when two items share a name the first one's
            // position is used, and a null selection matches the first item with a null Name.
            if (this.GiftCardItems.ElementAt(i).Name == currentItemNameToSelect)
            {
              this.SelectedGiftCardItemIndex = i;
              // Returning early stops at the first match; when nothing matches, the index stays
              // -1.
              return;
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the temporay gift card item for display purposes.  We will either use the selected gift card item property to populate this copy
    /// or from the drop-down manually, for editing purposes.
    /// </summary>
    public GiftCardItemViewModel DisplayedGiftCardItem
    {
      get
      {
        return m_DisplayedGiftCardItem;
      }
      set
      {
        if (m_DisplayedGiftCardItem != value)
        {
          m_DisplayedGiftCardItem = value;
          NotifyPropertyChanged("DisplayedGiftCardItem");
        }
      }
    }

    /// <summary>
    /// Gets or sets the state of the gift card reload action enabled.
    /// </summary>
    public Boolean? GiftCardReloadActionEnabled
    {
      get
      {
        return m_bGiftCardReloadActionEnabled;
      }
      set
      {
        if (m_bGiftCardReloadActionEnabled != value)
        {
          m_bGiftCardReloadActionEnabled = value;
          NotifyPropertyChanged("GiftCardReloadActionEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the state of the gift security level enabled.
    /// </summary>
    public Boolean? GiftSecurityLevelEnabled
    {
      get
      {
        return m_bGiftSecurityLevelEnabled;
      }
      set
      {
        if (m_bGiftSecurityLevelEnabled != value)
        {
          m_bGiftSecurityLevelEnabled = value;
          NotifyPropertyChanged("GiftSecurityLevelEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the state of the gift card item details enabled.
    /// </summary>
    public Boolean GiftCardItemDetailsEnabled
    {
      get
      {
        return m_bGiftCardItemDetailsEnabled;
      }
      set
      {
        if (m_bGiftCardItemDetailsEnabled != value)
        {
          m_bGiftCardItemDetailsEnabled = value;
          NotifyPropertyChanged("GiftCardItemDetailsEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the state of remove gift card item button enabled.
    /// </summary>
    public Boolean RemoveGiftCardItemButtonEnabled
    {
      get
      {
        return m_bRemoveGiftCardItemButtonEnabled;
      }
      set
      {
        if (m_bRemoveGiftCardItemButtonEnabled != value)
        {
          m_bRemoveGiftCardItemButtonEnabled = value;
          NotifyPropertyChanged("RemoveGiftCardItemButtonEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the security level of the terminal.
    /// </summary>
    public Int32 SecurityLevel
    {
      get
      {
        return m_iSecurityLevel;
      }
      set
      {
        if (m_iSecurityLevel != value)
        {
          m_iSecurityLevel = value;
          NotifyPropertyChanged("SecurityLevel");
        }
      }
    }

    /// <summary>
    /// Gets or sets the state of the gift cards being enabled.
    /// </summary>
    public Boolean GiftCardsEnabled
    {
      get
      {
        return m_bGiftCardsEnabled;
      }
      set
      {
        // Turning gift cards on or off copies that state to both of the nullable option flags and
        // always turns off item editing and removal.
        if (m_bGiftCardsEnabled != value)
        {
          m_bGiftCardsEnabled = value;
          this.GiftCardReloadActionEnabled = value;
          this.GiftSecurityLevelEnabled = value;
          this.GiftCardItemDetailsEnabled = false;
          this.RemoveGiftCardItemButtonEnabled = false;

          NotifyPropertyChanged("GiftCardsEnabled");
        }
      }
    }

    /// <summary>
    /// Gets or sets the Item repository.
    /// </summary>
    public Data.RMS.Repositories.IItemRepository ItemRepository { get; set; }
    #endregion

    #region Public methods
    /// <summary>
    /// Loads the configuration data from a location.
    /// </summary>
    public void LoadConfiguration()
    {
      // Load each of the gift card items if there are gift card items saved in the configuration
      if (CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.GiftItemTableName).Count > 0)
      {
        // Each stored entry is parsed in the order the keys are listed and appended after any
        // items already in the list, so calling this twice doubles the list.
        foreach (var key in CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.GiftItemTableName))
        {
          var storedText = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.GiftItemTableName, key);

          this.GiftCardItems.AddLast(new GiftCardItemViewModel(storedText));
        }
      }
            
      // The match is not case sensitive, so "Yes", "YES" and "yes" all turn an option on and any
      // other text turns it off. The two flags are set after GiftCardsEnabled, which copies its
      // state to them, so each ends with its own stored value.
      this.GiftCardsEnabled = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardsEnabled).ToLower().CompareTo("yes") == 0;
      this.GiftCardReloadActionEnabled = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardReloadEnabled).ToLower().CompareTo("yes") == 0;
      this.GiftSecurityLevelEnabled = CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftSecurityEnabled).ToLower().CompareTo("yes") == 0;

      // Int32.Parse throws when the stored text is missing or not a number. Only a number outside
      // 1 to 3 falls back to 3; for example, 5 becomes 3.
      Int32 iSecurityLevel = Int32.Parse(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectSecurityLevelKey));
      if ((iSecurityLevel >= 1) && (iSecurityLevel <= 3))
        this.SecurityLevel = iSecurityLevel;
      else
        this.SecurityLevel = 3;
    }

    /// <summary>
    /// Validates the input and returns true if the validation passes or false otherwise.
    /// </summary>
    /// <returns>True if the validation passes or false otherwise.</returns> 
    public ViewModelValidationResult ValidateInput()
    {
      ViewModelValidationResult vmvr = new ViewModelValidationResult() { Result = true, OptionalMessage = "Gift card validated successfully." };

      // First, validate if gift cards are enabled, then you need to have at least one gift card item defined in the list
      if (this.GiftCardsEnabled == true)
      {
        // See if there is at least one gift card configured
        if (this.GiftCardItems.Count == 0)
        {
          vmvr.Result = false;
          vmvr.OptionalMessage = "Gift cards enabled without defining gift cards.";
          return vmvr;
        }
      }

      return vmvr;
    }

    /// <summary>
    /// Determines if the proposed update is different from the previous configuration.
    /// </summary>
    /// <returns>True if the proposed configuration is different from the existing one otherwise false if they are the same.</returns>
    public bool InputHasChanged()
    {
      bool bStatus = false;

      // A different count is enough to report a change; the strings are built and compared only
      // when the counts are equal.
      if (CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.GiftItemTableName).Count != this.GiftCardItems.Count)
      {
        bStatus = true;
      }
      else
      {
        // Create a list of the gift card items from the configuration
        var savedGiftCardItems = new List<string>();
        foreach (var key in CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.GiftItemTableName))
        {
          savedGiftCardItems.Add(CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.GiftItemTableName, key));
        }

        // Create a list of the gift card items from the view model
        var viewModelGiftCardItems = new List<string>();
        foreach (var viewModelItem in this.GiftCardItems)
        {
          // The comparison relies on ToString producing the same text as the stored entry, and the
          // order must match as well.
          viewModelGiftCardItems.Add(viewModelItem.ToString());
        }

        // Compare the lists and if they are the same there is no change
        if (savedGiftCardItems.SequenceEqual(viewModelGiftCardItems) != true)
        {
          bStatus = true;
        }
      }

      // The gift card options count as well, in the form UpdateConfiguration writes them
      var savedOptions = new List<string>()
      {
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardsEnabled),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardReloadEnabled),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftSecurityEnabled),
        CurrentConfigurationRepository.GetConfigurationValue(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectSecurityLevelKey)
      };
      var viewModelOptions = new List<string>()
      {
        (this.GiftCardsEnabled) ? "Yes" : "No",
        (this.GiftCardReloadActionEnabled == true) ? "Yes" : "No",
        (this.GiftSecurityLevelEnabled == true) ? "Yes" : "No",
        this.SecurityLevel.ToString()
      };
      if (savedOptions.SequenceEqual(viewModelOptions) != true)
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
      // Clear the gift items table after making a copy of all values to a list
      var keysToBeDeleted = new List<string>();
      // The keys are copied into a separate list first, so the table is not changed while it is
      // being enumerated.
      foreach (var key in CurrentConfigurationRepository.GetConfigurationValuesList(GlobalConstants.GiftItemTableName))
      {
        keysToBeDeleted.Add(key);
      }

      foreach (var keyToBeDeleted in keysToBeDeleted)
      {
        CurrentConfigurationRepository.RemoveKeyFromList(GlobalConstants.GiftItemTableName, keyToBeDeleted);
      }

      // Add each of the gift card items that have been configured
      for (int iIndex = 0, iLength = this.GiftCardItems.Count; iIndex < iLength; iIndex++)
      {
        GiftCardItemViewModel giftCardItemViewModel = this.GiftCardItems.ElementAt(iIndex);

        // Items are stored by ID, so two items with the same ID leave only the last one written.
        CurrentConfigurationRepository.SetConfigurationValueInList(ValraVia.Configuration.Management.GlobalConstants.GiftItemTableName, giftCardItemViewModel.ID, giftCardItemViewModel.ToString());
      }

      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardsEnabled, (this.GiftCardsEnabled) ? "Yes" : "No");
      // A null nullable flag is written as "No" because only true produces "Yes".
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftCardReloadEnabled, (this.GiftCardReloadActionEnabled == true) ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectGiftSecurityEnabled, (this.GiftSecurityLevelEnabled == true) ? "Yes" : "No");
      CurrentConfigurationRepository.SetConfigurationValueInList(GlobalConstants.ValraviaConnectGenericKeyName, GlobalConstants.ValraviaConnectSecurityLevelKey, this.SecurityLevel.ToString());

    }

    /// <summary>
    /// Configures for the display of a new Gift Card Item.
    /// </summary>
    public void DisplayNewGiftCardItem()
    {
      // The field is set directly and the notification raised by hand, which always raises the
      // event even when the value was already false.
      m_bGiftCardItemDetailsEnabled = false;
      NotifyPropertyChanged("GiftCardItemDetailsEnabled");

      // With nothing displayed yet (a store with no gift items), the new item starts from the defaults.
      if (m_DisplayedGiftCardItem == null)
        m_DisplayedGiftCardItem = new GiftCardItemViewModel(GlobalConstants.DefaultGiftItemTicket, null, false, short.Parse(GlobalConstants.DefaultGiftItemTicket), short.Parse(GlobalConstants.DefaultGiftItemProductCategory), short.Parse(GlobalConstants.DefaultGiftItemProcessCode));

      // Set all of the immediate fields for gift card add
      // Now will will create a string that has the necessary values for a gift card in the configuration management.
      // The configuration file will only be written when the "Save" button is clicked.
      //            [LevelFive],[Product Category],[GiftCard].[IssueGiftCard],[50000],[Product Description],[No]
      //
      // or,
      //
      //            [LevelFive].[Product Category].[GiftCard].[IssueGiftCard].[50000].[Product Description].[No]
      //

      var itemDescString = $"{GlobalConstants.RMSLevelFiveType}{GlobalConstants.GiftItemSpiltValue}{m_DisplayedGiftCardItem.ProductCategory}{GlobalConstants.GiftItemSpiltValue}{m_DisplayedGiftCardItem.ProcessCode}{GlobalConstants.GiftItemSpiltValue}{m_DisplayedGiftCardItem.ItemNumber}{GlobalConstants.GiftItemSpiltValue}{m_DisplayedGiftCardItem.Name}{GlobalConstants.GiftItemSpiltValue}{(((bool)m_DisplayedGiftCardItem.AllowAddValue) ? "Yes" : "No")}";

      // The displayed values are first put back together in the stored text layout; if parsing
      // that text throws, the catch builds the item from the repository lookup or from defaults
      // instead.
      try
      {
        DisplayedGiftCardItem = new GiftCardItemViewModel(itemDescString);
      }
      catch
      {
        // Every cast here throws when its value is null, and the catch handler has no guard of its
        // own.
        string id = QueryGiftCardItem();
        DisplayedGiftCardItem = new GiftCardItemViewModel(id, m_DisplayedGiftCardItem.Name, (bool)m_DisplayedGiftCardItem.AllowAddValue, (short)m_DisplayedGiftCardItem.ItemNumber, (short)m_DisplayedGiftCardItem.ProductCategory, (short)m_DisplayedGiftCardItem.ProcessCode);
      }
    }

    /// <summary>
    /// QueryGiftCardItem queries the RMS Item Table if it is online and if the key is not manual 
    /// to get the values to fill the other gift card values: (Product Category, Process Code, etc.)  
    /// Otherwise, it uses the default item id and alerts to the user the manual edits.
    /// </summary>
    public string QueryGiftCardItem()
    {
      // When the item lookup fails for any reason, such as the repository being offline or not
      // set, the default category and process code are used instead.
      try
      {
          // Get Data
          var itemInformation = ItemRepository.GetItem(m_DisplayedGiftCardItem.TruncatedID);
          // A name the user typed wins over the item title; the title is used only when the name
          // is null or empty.
          var titleValueToUse = (string.IsNullOrEmpty(m_DisplayedGiftCardItem.Name)) ? itemInformation.Title : m_DisplayedGiftCardItem.Name;
          var itemDescString = $"{GlobalConstants.RMSLevelFiveType}{GlobalConstants.GiftItemSpiltValue}{itemInformation.ProductCategory}{GlobalConstants.GiftItemSpiltValue}{itemInformation.ProcessCode}{GlobalConstants.GiftItemSpiltValue}{this.m_DisplayedGiftCardItem.TruncatedID}{GlobalConstants.GiftItemSpiltValue}{titleValueToUse}{GlobalConstants.GiftItemSpiltValue}{(((bool)m_DisplayedGiftCardItem.AllowAddValue) ? "Yes" : "No")}";
          return itemDescString;
      }
      catch
      {
        // When the name is empty, RMSLevelFiveType is used as the name, which is the same value
        // that the default-detection check in ValidateGiftCardItemDetails looks for.
        var itemDescString = $"{GlobalConstants.RMSLevelFiveType}{GlobalConstants.GiftItemSpiltValue}{GlobalConstants.DefaultGiftItemProductCategory}{GlobalConstants.GiftItemSpiltValue}{GlobalConstants.DefaultGiftItemProcessCode}{GlobalConstants.GiftItemSpiltValue}{m_DisplayedGiftCardItem.TruncatedID}{GlobalConstants.GiftItemSpiltValue}{(string.IsNullOrEmpty(m_DisplayedGiftCardItem.Name)?GlobalConstants.RMSLevelFiveType : m_DisplayedGiftCardItem.Name)}{GlobalConstants.GiftItemSpiltValue}{(((bool)m_DisplayedGiftCardItem.AllowAddValue) ? "Yes" : "No")}";
        return itemDescString;
      }
    }

    /// <summary>
    /// Validates the gift card item details and returns true if the validation passes or false otherwise.
    /// </summary>
    /// <returns>True if the validation passes or false otherwise.</returns> 
    public ViewModelValidationResult ValidateGiftCardItemDetails()
    {
      // A false Result here does not always mean an error: it also means that the item needs no
      // saving, which callers must tell apart using the message.
      ViewModelValidationResult vmvr = new ViewModelValidationResult() { Result = true, OptionalMessage = "Gift card item validated successfully." };

      // Create a collection of strings that are foce to the display gift card item
      var dspGiftCardValues = new List<string>()
      {
        m_DisplayedGiftCardItem.ID,
        m_DisplayedGiftCardItem.Name,
        m_DisplayedGiftCardItem.AllowAddValue.ToString(),
        m_DisplayedGiftCardItem.ItemNumber.ToString(),
        m_DisplayedGiftCardItem.ProcessCode.ToString(),
        m_DisplayedGiftCardItem.ProductCategory.ToString()
      };

      // Create a collection of strings from the selected gift card item
      var selectedGiftCardValues = new List<string>();
      if (m_SelectedGiftCardItem != null)
      {
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.ID);
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.Name);
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.AllowAddValue.ToString());
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.ItemNumber.ToString());
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.ProcessCode.ToString());
        selectedGiftCardValues.Add(m_SelectedGiftCardItem.ProductCategory.ToString());

        // Test if the current contents of the dsp values are the same as the selected item, if yes it is not new and does not need to be checked for adding to the collection
        if (dspGiftCardValues.SequenceEqual(selectedGiftCardValues) == false)
        {
          // The outer condition and the two nested tests check the same facts, so any one of them
          // alone decides it. An edited item whose name is empty or RMSLevelFiveType and whose
          // three numbers all equal the defaults is treated as untouched defaults.
          if (((string.IsNullOrEmpty(m_DisplayedGiftCardItem.Name)) || (m_DisplayedGiftCardItem.Name.ToLower().CompareTo(GlobalConstants.RMSLevelFiveType.ToLower()) == 0)) && (m_DisplayedGiftCardItem.ItemNumber == short.Parse(GlobalConstants.DefaultGiftItemTicket)) && (m_DisplayedGiftCardItem.ProcessCode == short.Parse(GlobalConstants.DefaultGiftItemProcessCode)) && (m_DisplayedGiftCardItem.ProductCategory == short.Parse(GlobalConstants.DefaultGiftItemProductCategory)))
          {
            if ((string.IsNullOrEmpty(m_DisplayedGiftCardItem.Name)) || (m_DisplayedGiftCardItem.Name.ToLower().CompareTo(GlobalConstants.RMSLevelFiveType.ToLower()) == 0))
            {
              if ((m_DisplayedGiftCardItem.ItemNumber == short.Parse(GlobalConstants.DefaultGiftItemTicket)) && (m_DisplayedGiftCardItem.ProcessCode == short.Parse(GlobalConstants.DefaultGiftItemProcessCode)) && (m_DisplayedGiftCardItem.ProductCategory == short.Parse(GlobalConstants.DefaultGiftItemProductCategory)))
              {
                vmvr.Result = false;
                vmvr.OptionalMessage = "Skipping gift card item validation since defaults were already set.";
                return vmvr;
              }
            }
          }

        }
        else
        {
          vmvr.Result = false;
          vmvr.OptionalMessage = "Skipping gift card item validation since item is already in list and not edited.";
          return vmvr;
        }
      }

      // At this point we know the view model item and the selected item are not the same, so now we need to check if the item is in the list
      IEnumerable<GiftCardItemViewModel> results = null;
      IEnumerable<GiftCardItemViewModel> selectedResults = null;
      // Duplicates are found by ID together with Name, so an item with the same ID and a different
      // name is not counted as a duplicate.
      results = this.GiftCardItems.Where(gc => gc.ID == m_DisplayedGiftCardItem.ID && gc.Name == m_DisplayedGiftCardItem.Name);

      if (m_SelectedGiftCardItem != null)
        selectedResults = this.GiftCardItems.Where(gc => gc.ID == m_SelectedGiftCardItem.ID && gc.Name == m_SelectedGiftCardItem.Name);

      // Test if the item to be added is already in the list, if yes, throw and exception, if no, then continue
      if ((results != null) && (results.Count() > 0) && ((selectedResults == null) || (selectedResults.Count() <= 0)))
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "The gift card item entry is already in the list.";
        return vmvr;
      }

      // Test if the gift card item is empty, which would mean someone just clicked the "+" button but did not enter anything
      if (string.IsNullOrEmpty(m_DisplayedGiftCardItem.ID))
      {
        vmvr.Result = false;
        vmvr.OptionalMessage = "Cannot save Gift Card Item until data is entered.";
      }

      return vmvr;
    }

    /// <summary>
    /// Saves the displayed gift item and adds to the collection view (list) and selects the item for immediate modification.
    /// </summary>
    public void SaveGiftCardItem()
    {
      // At this point, we need to also add it to the list collection view, so we need to add the reference and nofify changed on the list and selected item
      GiftCardItemViewModel newgcReference = new GiftCardItemViewModel(m_DisplayedGiftCardItem.ID, m_DisplayedGiftCardItem.Name, m_DisplayedGiftCardItem.AllowAddValue, m_DisplayedGiftCardItem.ItemNumber, m_DisplayedGiftCardItem.ProductCategory, m_DisplayedGiftCardItem.ProcessCode);

      // Now we need to replace the selected gift card item in the list collection view
      IEnumerable<GiftCardItemViewModel> results = null;
      if (m_SelectedGiftCardItem != null)
        results = this.GiftCardItems.Where(gc => gc.ID == m_SelectedGiftCardItem.ID && gc.Name == m_SelectedGiftCardItem.Name);

      // Handle if the card will be added new ("+")
      if ((results == null) || (results.Count() <= 0))
      {
        this.GiftCardItems.AddLast(newgcReference);
        this.SelectedGiftCardItem = newgcReference;
      }
      else
      {
        // Handle the update, which is where the user functionality will remove the item from the list and you have to add it back,
        // so we will just update the current value in place
        int iIndex = this.GiftCardItems.ToList().IndexOf(m_SelectedGiftCardItem);
        if (iIndex != -1)
        {
          var selectedNode = this.GiftCardItems.Find(m_SelectedGiftCardItem);
          this.GiftCardItems.AddAfter(selectedNode, newgcReference);
          this.GiftCardItems.Remove(selectedNode);
          // Reassigning the selection rebuilds the displayed copy and the index.
          this.SelectedGiftCardItem = newgcReference;
        }
      }
    }

    /// <summary>
    /// Updates the configuration repository with the new Gift Card Items list.
    /// </summary>
    public void RemoveGiftCardItem()
    {
      // Test to see if there is a card selected to remove
      if (null != this.SelectedGiftCardItem)
      {
        // Check to see if this is the last remaining card and therefore you need to swith Gift Cards to NOT ENABLED
        if (1 == this.GiftCardItems.Count)
        {
          var giftCardManagementService = GiftCardManagementService.Instance;

          // Removal stops only when the alert raises no exception and returns false, so an alert
          // that throws lets the last item be removed.
          var alertResult = giftCardManagementService.DisplayAlert("Removing Last Gift Card", $"Removing the last gift card can result in ValraVia not processing any gift carded transactions, do you want to continue with removal of the last gift card from the list of gift cards?");

          if ((alertResult.Exception == null) && (alertResult.Return == false))
          {
            return;
          }
        }

          // This is all done through the Gift Card Items as we are currently deleting a card from the configuration
          this.GiftCardItems.Remove(this.SelectedGiftCardItem);

        // Reset the selected gift card item
        this.SelectedGiftCardItem = null;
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
