using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Configuration.Management.Support.Enums;
using ValraVia.Data.Enums;

namespace ValraVia.Configuration.Management.Views.Models
    {
    /// <summary>
    /// Wraps a Tender for binding; only BaseTender raises PropertyChanged, the other properties do
    /// not notify.
    /// </summary>
    public class TenderViewModel : INotifyPropertyChanged
        {
        private Tender baseTender;

        public string Code { get; set; }

        public int TenderId { get; set; }

        public GallariaCardType CardType { get; set; }

        public TenderType Type { get; set; }

        public int? DisplayOrder { get; set; }

        public string Description { get; set; }

        public decimal MinimumPrice { get; set; }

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
