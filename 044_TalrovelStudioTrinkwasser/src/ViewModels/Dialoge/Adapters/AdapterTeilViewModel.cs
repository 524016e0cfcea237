using Talrovel.Common.ViewModels;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Adapters
{
    /// <summary>
    /// One part of an adapter chain: the fitting and its top and bottom connections; First and Last
    /// mark the ends of the chain.
    /// </summary>
    public class AdapterTeilViewModel : ViewModelBase
    {
        private bool _first;
        private bool _last;

        public IFormstück Formstück { get; set; }

        public FormTeilAnschlussViewModel AnschlussTop { get; set; }

        public FormTeilAnschlussViewModel AnschlussBottom { get; set; }

        public bool First
        {
            get => _first;
            set
            {
                _first = value;
                OnPropertyChanged();
            }
        }

        public bool Last
        {
            get => _last;
            set
            {
                _last = value;
                OnPropertyChanged();
            }
        }
    }
}
