using BELNOLIO.Adk;
using System;
using System.ComponentModel;
using System.IO;

namespace pConOrderImport.Models
{
    public class ImportpConOrderViewModel : INotifyPropertyChanged
    {
        string orderFile;
        string customerInfo;

        public event PropertyChangedEventHandler PropertyChanged;

        public DocumentKind KindOfDocument { get; set; }

        public string CustomerNumber { get; set; }

        public string OrderFile
        {
            get { return orderFile; }
            set
            {
                orderFile = value;
                OnPropertiesChanged();
            }
        }

        public string OrderFileNameOnly
        {
            get { return Path.GetFileName(OrderFile); }
        }

        /// <summary>
        /// "number, name" on the first line, the organisation number on the second.
        /// </summary>
        public string CustomerInfo
        {
            get { return customerInfo; }
            private set
            {
                customerInfo = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>
        /// Reads the customer from Visma; the caller has connected.
        /// </summary>
        public void InitFromAdmin()
        {
            var customer = AdminController._Instance.GetCustomer(CustomerNumber);
            if (customer == null)
                throw new Exception(String.Format("Kunden {0} finns inte i Visma.", CustomerNumber));

            CustomerInfo = String.Format("{0}, {1}\r\n{2}", customer.Number, customer.Name, customer.OrganisationNumber);
        }

        /// <summary>
        /// An empty name tells the bindings that all properties changed, so OrderFileNameOnly follows
        /// OrderFile. Under Mono, bindings through a BindingSource are refreshed only by that.
        /// </summary>
        void OnPropertiesChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(String.Empty));
        }
    }
}
