/*
 * Labels a ThermoStation with the design-case pressure losses of the pipe sections at its PWC and
 * PWH outlets, using water as the fluid. The component arrives through ZuBeschriftendesBauteil,
 * which also passes it to the inherited editor view model as Model. Each outlet section is
 * resolved lazily from the station on first access and then cached. The component therefore has to
 * be assigned before the pressure losses are read.
 */
namespace Talrovel.Beschriftung.Models.Trinkwasser;

using System;
using System.ComponentModel.DataAnnotations;
using Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoStation;
using Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Core.Hydraulic.Fluid.Extensions;
using Core.Hydraulic.Teilstrecken;
using Beschriftung.Neu.Services;
using Beschriftung.Neu.Services.Attributes;
using Common.Domaintypes.Thermodynamik;
using Common.Physics.Fluids;
using Core.PipeNetwork.Model.Bauteile;

/// <summary>
/// Zeigt Daten einer Thermoleitungs-Station an.
/// </summary>
[BeschriftungsModel(typeof(ThermoStation))]
internal class ThermoStationBeschriftung : ThermoStationEditorViewModel, IBeschriftungsModel
{
    /// <summary>
    /// Both lambdas read ThermoStation when first evaluated, so they use the component assigned at
    /// that moment. Reassigning it afterwards leaves the cached sections unchanged.
    /// </summary>
    private readonly Lazy<Teilstrecke> _teilstreckePwcAusgang;
    private readonly Lazy<Teilstrecke> _teilstreckePwhAusgang;
    private object _zuBeschriftendesBauteil;

    public ThermoStationBeschriftung()
    {
        _teilstreckePwcAusgang = new Lazy<Teilstrecke>(()=>TryGetTeilstreckeVonEinbauteil(ThermoStation.PwcAusgang));
        _teilstreckePwhAusgang = new Lazy<Teilstrecke>(()=>TryGetTeilstreckeVonEinbauteil(ThermoStation.PwhAusgang));
    }

    public ThermoStation ThermoStation => (ThermoStation)ZuBeschriftendesBauteil;

    public Teilstrecke TeilstreckePwcAusgang => _teilstreckePwcAusgang.Value;

    public Teilstrecke TeilstreckePwhAusgang => _teilstreckePwhAusgang.Value;

    [Display(Name = "Druckverlust PWC", GroupName = "Hydraulische Daten")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustPwc => TeilstreckePwcAusgang.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, ThermoStation.PwcAusgang);

    [Display(Name = "Druckverlust PWH", GroupName = "Hydraulische Daten")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustPwh => TeilstreckePwhAusgang.AuslegungsFall.BerechneDruckverlust(Wasser.Fluid, ThermoStation.PwhAusgang);

    public object ZuBeschriftendesBauteil
    {
        get => _zuBeschriftendesBauteil;
        set
        {
            _zuBeschriftendesBauteil = value;
            // This is a direct cast. A null value passes through as a null Model, and any other
            // value that is not an IRohrnetzBauteil throws InvalidCastException.
            Model = (IRohrnetzBauteil)value;
        }
    }
}
