/*
 * Labels a ThermoBox component with the pressure losses of the pipe sections attached to its PWC
 * and PWHC inlets. Assigning ZuBeschriftendesBauteil stores the object and also hands it to the
 * inherited editor view model as Model, while the ThermoBox property casts the stored object back.
 * The section for each inlet is looked up lazily on first read. The component must therefore be
 * assigned before either pressure loss is read, and a later reassignment does not refresh sections
 * already resolved.
 */
namespace Talrovel.Beschriftung.Models.Trinkwasser;

using System;
using System.ComponentModel.DataAnnotations;
using Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoBox;
using Core.Hydraulic.Trinkwasser.Contracts.Bauteile;
using Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Core.Hydraulic.Fluid.Extensions;
using Core.Hydraulic.Teilstrecken;
using Beschriftung.Neu.Services;
using Beschriftung.Neu.Services.Attributes;
using Common.Domaintypes.Thermodynamik;
using Common.Domaintypes.Hydraulik;
using Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Contracts;
using Common.Physics.Fluids;
using Core.PipeNetwork.Model.Bauteile;

/// <summary>
/// Zeigt Daten einer Thermoleitungs-Box an.
/// </summary>
[BeschriftungsModel(typeof(ThermoBox))]
internal class ThermoBoxBeschriftung : ThermoBoxEditorViewModel, IBeschriftungsModel
{
    /// <summary>
    /// Resolved from the PWC inlet on first read and then kept for the life of this object. The
    /// lambda reads ThermoBox, so it uses whatever component is assigned at that moment.
    /// </summary>
    private readonly Lazy<Teilstrecke> _teilstreckePwc;
    private readonly Lazy<Teilstrecke> _teilstreckePwhc;

    private object _zuBeschriftendesBauteil;

    public ThermoBoxBeschriftung()
    {
        _teilstreckePwc = new Lazy<Teilstrecke>(()=>TryGetTeilstreckeVonEinbauteil(ThermoBox.PwcEingang));
        _teilstreckePwhc = new Lazy<Teilstrecke>(()=>TryGetTeilstreckeVonEinbauteil(ThermoBox.PwhcEingang));
    }

    public ThermoBox ThermoBox => (ThermoBox)ZuBeschriftendesBauteil;

    public Teilstrecke TeilstreckePwc => _teilstreckePwc.Value;

    public Teilstrecke TeilstreckePwhc => _teilstreckePwhc.Value;

    [Display(Name = "Druckverlust Entnahme", GroupName = "Hydraulische Daten")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustPwc => TeilstreckePwc.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, ThermoBox.PwcEingang);

    /// <summary>
    /// Unlike the PWC loss, which reads the design case, this value reads the circulation case of
    /// the PWHC section. Both use water as the fluid.
    /// </summary>
    [Display(Name = "Druckverlust Zirkulation", GroupName = "Hydraulische Daten")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustPwhc => TeilstreckePwhc.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.Zirkulation)
                                                           .BerechneDruckverlust(Wasser.Fluid, ThermoBox.PwhcEingang);

    public object ZuBeschriftendesBauteil
    {
        get => _zuBeschriftendesBauteil;
        set
        {
            _zuBeschriftendesBauteil = value;
            // The "as" cast sets Model to null for any value that is not a ThermoBox. The
            // ThermoBox property, by contrast, casts the stored object directly.
            Model = value as ThermoBox;
        }
    }
}
