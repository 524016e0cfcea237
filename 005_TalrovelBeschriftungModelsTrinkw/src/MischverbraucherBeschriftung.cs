/*
 * Builds labelling data for four mixing-consumer component types from the inherited editor view
 * model plus the results of the latest calculation. The constructor fetches that design result
 * once and sets up lazy lookups of the cold (PWC) and warm (PWH) flow paths. Those lookups read
 * MischVerbraucher, which casts ZuBeschriftendesBauteil, so the component must be assigned before
 * any result property is read. Each single-value property uses the first path of its side and
 * yields null when that side has none. Assigning ZuBeschriftendesBauteil also sets the base Model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Talrovel.Beschriftung.Models.Extensions;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Services.Contracts;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

namespace Talrovel.Beschriftung.Models.Trinkwasser;

[BeschriftungsModel(typeof(MischVerbraucher))]
[BeschriftungsModel(typeof(MischVerbraucherAuslauf))]
[BeschriftungsModel(typeof(DoppelAuslaufVentil))]
[BeschriftungsModel(typeof(WcMitHygieneSpülung))]
internal class MischverbraucherBeschriftung : MischVerbraucherEditorViewModel, IBeschriftungsModel
{
    /// <summary>
    /// Flow paths of the consumer's cold fixture, computed on first Value access and then cached;
    /// empty when no result existed at construction time.
    /// </summary>
    private readonly Lazy<IEnumerable<IPwcPwhEntnahmeFließweg>> _pwcFließwege;
    private readonly Lazy<IEnumerable<IPwcPwhEntnahmeFließweg>> _pwhFließwege;

    private object? _zuBeschriftendesBauteil;

    /// <summary>
    /// Only the first path of each side feeds the single-value properties; FirstOrDefault gives
    /// null for an empty sequence, which every ?. below turns into a null result.
    /// </summary>
    public IPwcPwhEntnahmeFließweg? PwcFließweg => _pwcFließwege.Value.FirstOrDefault();
    public IPwcPwhEntnahmeFließweg? PwhFließweg => _pwhFließwege.Value.FirstOrDefault();

    public MischverbraucherBeschriftung(IBerechnungsController berechnungsController)
    {
        // A null result passes through the cast as null; a non-null result of another type throws
        // InvalidCastException here, in the constructor.
        var auslegungsErgebnis =
            (ITrinkwasserAuslegungsErgebnis?)berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();
        if (auslegungsErgebnis is not null)
        {
            // The lambda runs on first read, not now. If the component is still unset at that
            // point, MischVerbraucher is null and the access throws. Lazy<T> in its default mode
            // caches that exception, so every later read throws it again.
            _pwcFließwege = new(() =>
                auslegungsErgebnis.GetFließwege(
                    MischVerbraucher.KaltVerbraucherEinbauteil
                )
            );
            _pwhFließwege = new(() =>
                auslegungsErgebnis.GetFließwege(
                    MischVerbraucher.WarmVerbraucherEinbauteil
                )
            );
        }
        else
        {
            // With no calculation result, both sides stay empty for the life of the object. All
            // path-based properties are then null, and FließwegNummern is an empty string.
            _pwcFließwege = new(() => Enumerable.Empty<IPwcPwhEntnahmeFließweg>());
            _pwhFließwege = new(() => Enumerable.Empty<IPwcPwhEntnahmeFließweg>());
        }
    }

    [Display(Name = "PWC Fließweglänge", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Länge? PwcFließwegLänge
        => PwcFließweg?.Länge;

    [Display(Name = "PWH Fließweglänge", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Länge? PwhFließwegLänge
        => PwhFließweg?.Länge;

    [Display(Name = "PWC Geodätische Höhendifferenz", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Länge? GeodätischeHöhendifferenzPwc
        => PwcFließweg?.GetGeodätischeHöhendifferenz();

    [Display(Name = "PWH Geodätische Höhendifferenz", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Länge? GeodätischeHöhendifferenzPwh
        => PwhFließweg?.GetGeodätischeHöhendifferenz();

    [Display(Name = "PWC Geodätischer Druckverlust", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust? GeodätischerDruckverlustPwc
        => PwcFließweg?.GetGeodätischenDruckverlust();

    [Display(Name = "PWH Geodätischer Druckverlust", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust? GeodätischerDruckverlustPwh
        => PwhFließweg?.GetGeodätischenDruckverlust();

    /// <summary>
    /// Typed view of the assigned component; the cast throws if it does not implement
    /// IMischVerbraucher.
    /// </summary>
    public IMischVerbraucher MischVerbraucher => (IMischVerbraucher)ZuBeschriftendesBauteil;

    [Display(Name = "Nicht zirkulierendes Volumen", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Volumen? NichtZirkulierendesVolumenPwh
        => PwhFließweg?.NichtZirkulierendesPwcPwhVolumen;

    [Display(Name = "Nicht zirkulierendes Volumen", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Geometrie.Volumen? NichtZirkulierendesVolumenPwc
        => PwcFließweg?.NichtZirkulierendesPwcPwhVolumen;

    /// <summary>
    /// Lists the numbers of all cold and warm paths, not just the first ones, sorted ascending. For
    /// example, cold paths 7 and 3 plus warm path 5 give "3 | 5 | 7". A path present on both sides
    /// appears twice, and each path must also implement IFließweg or the cast throws.
    /// </summary>
    [Display(Name = "Fließweg-Nummern", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public string FließwegNummern
        => string.Join(
            " | ",
            _pwcFließwege
                .Value.Concat(_pwhFließwege.Value)
                .Select(f => ((IFließweg)f).LaufendeNummer)
                .OrderBy(nr => nr)
        );

    [Display(Name = "Ausstoßzeit PWC", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public string? AusstoßzeitPwc
        => (PwcFließweg?.Austoßzeit).GetTotalSecondsString();

    [Display(Name = "Ausstoßzeit PWH", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public string? AusstoßzeitPwh
        => (PwhFließweg?.Austoßzeit).GetTotalSecondsString();

    /// <summary>
    /// The cold path's comfort class wins. The warm path's class is used only when there is no cold
    /// path or its class is null.
    /// </summary>
    [Display(Name = "Komfortklasse VDI6003", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public AnforderungsstufeNachVdi6003? Komfortklasse
        => PwcFließweg?.Komfortklasse
            ?? PwhFließweg?.Komfortklasse;

    [Display(Name = "pRuhe PWC", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.Druck? PwcRuhedruck
        => PwcFließweg?.GetRuhedruck();

    [Display(Name = "pRuhe PWH", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.Druck? PwhRuhedruck
        => PwhFließweg?.GetRuhedruck();

    [Display(Name = "pFL PWC", Order = 2, GroupName = "PWC")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.Druck? PwcpFl
        => PwcFließweg?.GetFließdruck();

    [Display(Name = "pFL PWH", Order = 2, GroupName = "PWH")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.Druck? PwhpFl
        => PwhFließweg?.GetFließdruck();

    /// <summary>
    /// Shared by the labelling service and the editor base: storing the component also feeds it to
    /// Model, so the editor-side properties reflect the same part.
    /// </summary>
    public object ZuBeschriftendesBauteil
    {
        // Reading before any assignment returns null despite the null-forgiving operator, and the
        // typed casts above pass that null on.
        get => _zuBeschriftendesBauteil!;
        set
        {
            _zuBeschriftendesBauteil = value;
            // The field is assigned before this cast. A value that is not an IRohrnetzBauteil
            // therefore stays stored even though the cast throws.
            Model = (Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil)value;
        }
    }
}
