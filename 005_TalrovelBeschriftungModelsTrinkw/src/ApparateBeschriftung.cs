/*
 * Exposes the apparatus editor view model as a label model for the component types named in its
 * attributes. Assigning ZuBeschriftendesBauteil also sets the inherited Model, so the editor's
 * properties describe that same component.
 */
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Beschriftung.Models.Trinkwasser
{
    [BeschriftungsModelAttribute(typeof(Apparat))]
    [BeschriftungsModelAttribute(typeof(ApparatMitKvsWert))]
    [BeschriftungsModelAttribute(typeof(ApparatMitSchaltdruckdifferenz))]
    [BeschriftungsModelAttribute(typeof(Filter))]
    [BeschriftungsModelAttribute(typeof(RohrTrenner))]
    [BeschriftungsModelAttribute(typeof(ApparatMitSchaltdruckdifferenz))]
    internal class ApparateBeschriftung : ApparatEditorViewModel, IBeschriftungsModel
    {
        private object _zuBeschriftendesBauteil;
        public object ZuBeschriftendesBauteil
        {
            get => _zuBeschriftendesBauteil;
            // Model is set from the same value so that both refer to one component. A non-null
            // value that is not an IRohrnetzBauteil makes the cast throw.
            set
            {
                _zuBeschriftendesBauteil = value;
                Model = (IRohrnetzBauteil)value;
            }
        }
    }
}
