/*
 * Exposes a water meter's nominal flow rate and its pressure loss at that flow as grouped display
 * properties for labelling. Both values are read straight from the apparatus that the base class
 * holds, retyped as Wasserzähler.
 */
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;

namespace Talrovel.Beschriftung.Models.Trinkwasser;

[BeschriftungsModel(typeof(Wasserzähler))]
internal class MessUndZaehlerBeschriftung : ApparateBeschriftung
{
    /// <summary>
    /// Hides the base property with a cast, so an apparatus of any other type throws
    /// InvalidCastException when either property below is read.
    /// </summary>
    public new Wasserzähler Apparat
        => (Wasserzähler)base.Apparat;

    [Display(Name = "Nenndurchfluss", GroupName = "Hydraulische Daten")]
    public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom? NennDurchfluss
        => Apparat.NennDurchfluss;

    [Display(Name = "Druckverlust bei Nenndurchfluss", GroupName = "Hydraulische Daten")]
    public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust? DruckVerlustBeiNennDurchfluss
        => Apparat.DruckVerlustBeiNennDurchfluss;
}
