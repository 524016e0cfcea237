/*
 * Supplies labelling data for backflow preventers and KFR valves on top of the inherited editor
 * view model. Assigning ZuBeschriftendesBauteil sets Model. The OnSetModel override then resolves
 * the nominal diameter from product data and caches it. The pipe segment is found lazily on first
 * read. Druckverlust feeds that segment's design-case flow rate into the component's
 * diameter-dependent pressure loss calculation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Beschriftung.Models.Trinkwasser;

[BeschriftungsModel(typeof(KfrVentil))]
[BeschriftungsModel(typeof(Rückflussverhinderer))]
internal class RückflussverhindererBeschriftung
    : RückflussverhindererEditorViewModel, IBeschriftungsModel
{
    /// <summary>
    /// Resolved on first read via the component, so ZuBeschriftendesBauteil must be set before
    /// Teilstrecke or Druckverlust is used.
    /// </summary>
    private readonly Lazy<Teilstrecke> _teilstrecke;
    private object? _zuBeschriftendesBauteil;
    private int? _nennweite;

    public RückflussverhindererBeschriftung() : base()
    {
        _teilstrecke = new(() => TryGetTeilstreckeVonBauteil(Rückflussverhinderer));
    }

    public Rückflussverhinderer Rückflussverhinderer
        => (Rückflussverhinderer)ZuBeschriftendesBauteil;

    public Teilstrecke? Teilstrecke => _teilstrecke.Value;

    /// <summary>
    /// The calculation object that Druckverlust evaluates.
    /// </summary>
    [Display(Name = "Druckverlust", GroupName = "Druckverlustdaten")]
    [NichtBeschriftbar]
    public INennweitenAbhängigerDruckverlust DruckverlustBerechnung
        => Rückflussverhinderer.DruckverlustBerechnung;

    protected override void OnSetModel()
    {
        base.OnSetModel();
        try
        {
            // A missing designed article gives null. Missing or invalid product data are also
            // mapped to null, so labelling continues. A product that is not an
            // IArmaturMitNennweite is not caught, and the cast throws.
            _nennweite = RohrnetzBauteil.AusgelegterArtikel != null
                ? ((IArmaturMitNennweite)ProductData.TechnischeDatenRepository.GetProdukt<IArmatur>(RohrnetzBauteil.AusgelegterArtikel))
                    .Nennweite
                : null;
        }
        catch (InvalidProductDataException)
        {
            _nennweite = null;
        }
        catch (ProduktNotFoundException)
        {
            _nennweite = null;
        }
    }

    [Display(Name = "Druckverlust", GroupName = "Druckverlust Daten")]
    [IstErgebnisProperty]
    public DruckVerlust Druckverlust
        => DruckverlustBerechnung.BerechneDruckverlust(
            ((FluidTeilstreckenErgebnis)Teilstrecke.AuslegungsFall.GetTrinkwasserDaten())
                .Volumenstrom.Value
        );

    public object ZuBeschriftendesBauteil
    {
        get => _zuBeschriftendesBauteil!;
        set
        {
            _zuBeschriftendesBauteil = value;
            Model = (Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil)value;
        }
    }

    /// <summary>
    /// The format turns a diameter of 25 into "DN25". The value is null when no article is designed
    /// or the product lookup failed.
    /// </summary>
    [Display(Name = "Nennweite")]
    [Talrovel.Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "DN{0}")]
    [IstErgebnisProperty]
    public int? Nennweite => _nennweite;
}
