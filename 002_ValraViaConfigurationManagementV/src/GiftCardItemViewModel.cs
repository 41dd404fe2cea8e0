using System;
using System.Linq;

namespace ValraVia.Configuration.Management.Views.Models
    {
    /// <summary>
    /// A gift card item of the configuration file's gift item table. Its stored text is
    /// "LevelFive,category,process code,item number,name,Yes|No" (GlobalConstants separator); it is
    /// stored under its ID, the item number's lookup code.
    /// </summary>
    public class GiftCardItemViewModel
        {
        /// <summary>
        /// Length of an item lookup code in the store database.
        /// </summary>
        private const int LookupCodeLength = 25;

        private short? m_ItemNumber;

        /// <summary>
        /// Parses stored text; throws FormatException when it is not in the stored form.
        /// </summary>
        public GiftCardItemViewModel(string storedText)
            {
            var fields = (storedText ?? string.Empty).Split(new[] { GlobalConstants.GiftItemSpiltValue }, StringSplitOptions.None);
            if (fields.Length < 6 || fields[0] != GlobalConstants.RMSLevelFiveType || (fields[fields.Length - 1] != "Yes" && fields[fields.Length - 1] != "No"))
                throw new FormatException("Not a stored gift card item: " + storedText);

            ProductCategory = short.Parse(fields[1]);
            ProcessCode = short.Parse(fields[2]);
            ItemNumber = short.Parse(fields[3]);
            ID = fields[3];
            Name = string.Join(GlobalConstants.GiftItemSpiltValue, fields.Skip(4).Take(fields.Length - 5));
            AllowAddValue = fields[fields.Length - 1] == "Yes";
            }

        public GiftCardItemViewModel(string id, string name, bool? allowAddValue, short? itemNumber, short? productCategory, short? processCode)
            {
            ItemNumber = itemNumber;
            ID = id;
            Name = name;
            AllowAddValue = allowAddValue;
            ProductCategory = productCategory;
            ProcessCode = processCode;
            }

        public string ID { get; set; }

        /// <summary>
        /// The ID cut to the length of an item lookup code.
        /// </summary>
        public string TruncatedID
            {
            get { return (ID != null && ID.Length > LookupCodeLength) ? ID.Substring(0, LookupCodeLength) : ID; }
            }

        public string Name { get; set; }

        public bool? AllowAddValue { get; set; }

        /// <summary>
        /// The item number; setting it (the Item box) makes it the ID as well, which the item is stored under.
        /// </summary>
        public short? ItemNumber
            {
            get { return m_ItemNumber; }
            set { m_ItemNumber = value; ID = value?.ToString(); }
            }

        public short? ProductCategory { get; set; }

        public short? ProcessCode { get; set; }

        /// <summary>
        /// The stored text.
        /// </summary>
        public override string ToString()
            {
            var separator = GlobalConstants.GiftItemSpiltValue;
            return $"{GlobalConstants.RMSLevelFiveType}{separator}{ProductCategory}{separator}{ProcessCode}{separator}{ItemNumber}{separator}{Name}{separator}{((AllowAddValue == true) ? "Yes" : "No")}";
            }
        }
    }
