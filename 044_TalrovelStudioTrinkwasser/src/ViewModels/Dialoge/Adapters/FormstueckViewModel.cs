using System.Collections.Generic;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Adapters
{
    /// <summary>
    /// A fitting in the tree of the adapter dialog; its children are its connections.
    /// </summary>
    public class FormstückViewModel : ViewModelBase
    {
        public IFormstück Formstück { get; set; }

        public List<ViewModelBase> Childs { get; } = new List<ViewModelBase>();
    }

    /// <summary>
    /// A connection of a fitting.
    /// </summary>
    public class FormTeilAnschlussViewModel : ViewModelBase
    {
    }

    /// <summary>
    /// A path of fittings the adapter dialog offers.
    /// </summary>
    public class FormTeilPathViewModel : ViewModelBase
    {
    }
}
