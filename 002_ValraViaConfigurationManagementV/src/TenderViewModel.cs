/*
 * Wraps a Tender for the tenders tab. Code and TenderId pass straight through to BaseTender, the
 * object the tab validates, saves and removes, and only replacing BaseTender raises
 * PropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Configuration.Management.Support.Enums;
using ValraVia.Data.Enums;

namespace ValraVia.Configuration.Management.Views.Models
    {
    public class TenderViewModel : INotifyPropertyChanged
        {
        private Tender baseTender;

        /// <summary>
        /// The base tender's code, the one the tenders tab validates and saves.
        /// </summary>
        public string Code { get { return BaseTender?.TenderCode; } set { BaseTender.TenderCode = value; } }

        /// <summary>
        /// The base tender's id, the one the tenders tab validates and saves.
        /// </summary>
        public int TenderId { get { return BaseTender == null ? 0 : BaseTender.TenderId; } set { BaseTender.TenderId = value; } }

        /// <summary>
        /// These five are plain auto-properties: they raise no PropertyChanged and are not copied
        /// to or from BaseTender.
        /// </summary>
        public GallariaCardType CardType { get; set; }

        public TenderType Type { get; set; }

        public int? DisplayOrder { get; set; }

        public string Description { get; set; }

        public decimal MinimumPrice { get; set; }

        /// <summary>
        /// Code and TenderId can be read while this is null, giving null and 0, but their setters
        /// need it assigned first.
        /// </summary>
        public Tender BaseTender
            {
            get { return baseTender; }
            set { baseTender = value; RaisePropertyChanged("BaseTender"); }
            }

        public event PropertyChangedEventHandler PropertyChanged;

#region Events

        private void RaisePropertyChanged(string propertyName)
            {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
#endregion
        }
    }
