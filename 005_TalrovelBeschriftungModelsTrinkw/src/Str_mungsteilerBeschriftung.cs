/*
 * Supplies labelling data for flow dividers. It gives the nominal diameter of the designed article
 * and the pressure loss along the through passage. Assigning ZuBeschriftendesBauteil sets Model.
 * The OnSetModel override then caches the diameter from product data. The pipe segment used for
 * the pressure loss is found lazily from the divider's through segment, not from the divider
 * itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Beschriftung.Models.Trinkwasser;

[BeschriftungsModel(typeof(Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler.Strömungsteiler))]
internal class StrömungsteilerBeschriftung : StrömungsteilerEditorViewModel, IBeschriftungsModel
{
    private readonly Lazy<Teilstrecke> _teilstrecke;
    private object? _zuBeschriftendesBauteil;
    private int? _nennweite;

    public StrömungsteilerBeschriftung() : base()
    {
        // Runs on first read and reads Strömungsteiler, which casts ZuBeschriftendesBauteil, so
        // the component must be assigned first.
        _teilstrecke = new(() => TryGetTeilstreckeVonEinbauteil(Strömungsteiler.DurchgangsSegment) );
    }

    protected override void OnSetModel()
    {
        base.OnSetModel();
        try
        {
            // A missing article, missing product data or invalid product data all give null. A
            // product that is not an IArmaturMitNennweite makes the cast throw, and that exception
            // is not caught here.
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
    /// Fully qualified because the namespace also ends in Strömungsteiler; the cast throws for any
    /// other component type.
    /// </summary>
    public Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler.Strömungsteiler Strömungsteiler
        => (Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler.Strömungsteiler)ZuBeschriftendesBauteil;

    /// <summary>
    /// Shown with the "DN{0}" format, so a diameter of 32 reads "DN32".
    /// </summary>
    [Display(Name = "Nennweite")]
    [Talrovel.Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "DN{0}")]
    [IstErgebnisProperty]
    public int? Nennweite => _nennweite;

    [Display(Name = "Druckverlust im Durchgang (hPa)")]
    [Talrovel.Common.WPF.Attributes.PropertyFormat(
        FormatStringMitEinheit = "{0:HP1} hPa")]
    [IstErgebnisProperty]
    public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckverlustImDurchgang =>
        _teilstrecke.Value.AuslegungsFall.GetTrinkwasserDaten().DruckVerlustAusStrömungsteilern;
}
