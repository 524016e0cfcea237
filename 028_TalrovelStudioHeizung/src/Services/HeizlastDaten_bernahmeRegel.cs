/*
 * Copies heat-load data from heating-surface CAD entities into the matching Heizfläche components
 * of the most recently captured pipe network. OnHeizflächenZuordnungChangedEvent collects either
 * one entity by handle or all heating-surface entities on the trade's capture layers. It pairs
 * each entity with a network component by handle and calls ImportXDaten for each pair.
 * ImportXDaten fills the common Merkmale, then adds radiator data (article, zeta, kv, dimensions,
 * thermostat valve) or surface-heating data (circuit length, diameter, R value, spacings),
 * depending on the entity's type. The controller in this document also calls ImportXDaten directly
 * during capture.
 */
using System.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Extensions;
using Talrovel.Common.Physics.Fluids;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Material.Extensions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Products;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Repositories;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Microsoft.Practices.Unity;
using DatanormLink = Talrovel.Common.Domaintypes.DatanormLink;
using Leistung = Talrovel.Common.Domaintypes.Leistung;
using Länge = Talrovel.Common.Domaintypes.Geometrie.Länge;
using Sekunde = Talrovel.Common.Domaintypes.Thermodynamik.Sekunde;
using Volumen = Talrovel.Common.Domaintypes.Geometrie.Volumen;
using Volumenstrom = Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom;

namespace Talrovel.Studio.Heizung.Services;

public class HeizlastDatenÜbernahmeRegel {
    private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
    private readonly ICadDocument _cadDocument;
    private readonly IMaterialRepository _materialRepository;
    private readonly IProductData _productData;
    /// <summary>
    /// Built once per instance from the ProgramData folder and used only to turn a radiator
    /// manufacturer into the id of its DatanormLink.
    /// </summary>
    private VdiRadiatorManufacturerRepository _vdiRadiatorManufacturerRepository;

    public HeizlastDatenÜbernahmeRegel(INetzwerkErfassungsController netzwerkErfassungsController, ICadDocument cadDocument, IMaterialRepository materialRepository, IProductData productData, IApplicationFolders applicationFolders) {
        _netzwerkErfassungsController = netzwerkErfassungsController;
        _cadDocument = cadDocument;
        _materialRepository = materialRepository;
        _productData = productData;
        _vdiRadiatorManufacturerRepository = new VdiRadiatorManufacturerRepository(applicationFolders.ProgramData);
    }

    public void OnHeizflächenZuordnungChangedEvent(HeizflächenZuordnungChangedEvent heizflächenZuordnungChangedEvent) {
        // Heat-load data is only taken over while a captured network is there.
        if (_netzwerkErfassungsController.NetzwerkErfassungsStatus != NetzwerkErfassungsStatus.Erfasst) return;

        // Resolved on each call from the current engine document's Unity container.
        var cadEntityRepository = _cadDocument.EngineDocument.UnityContainer.Resolve<CadEntityRepository>();
        // A null handle processes every heating-surface entity on the layers HeizungsGewerk
        // captures; a given handle processes only that one entity.
        HeizflaechenBasisEntity[] heizflächenEntities = heizflächenZuordnungChangedEvent.Handle == null
            ? cadEntityRepository.GetEntities(null, HeizungsGewerk.Gewerk.ZuErfassendeLayer.ToArray()).OfType<HeizflaechenBasisEntity>().ToArray()
            : new[] {
                cadEntityRepository.GetEntity<HeizflaechenBasisEntity>(heizflächenZuordnungChangedEvent.Handle)
            };

        // Components are looked up in the last captured network; no new capture is started here.
        var netzwerk = _netzwerkErfassungsController.TryGetZuletztErfasstesNetzwerk();

        foreach (var heizflaechenBasisEntity in heizflächenEntities) {
            // Entities and components are paired by comparing the handle's string form with
            // ObjectId; entities without a matching Heizfläche are skipped.
            var heizfläche = netzwerk.Bauteile.FirstOrDefault(b => b.ObjectId == heizflaechenBasisEntity.Handle.ToString()) as Heizfläche;
            if (heizfläche is not null) {
                ImportXDaten(heizflaechenBasisEntity, heizfläche);
            }
        }
    }

    public void ImportXDaten(HeizflaechenBasisEntity heizflaechenBasisEntity, Heizfläche heizfläche) {
        var merkmale = heizfläche.Merkmale;
        // An unassigned entity only clears the component's link through ResetVerknüpfung; none of
        // its data is copied.
        if (!heizflaechenBasisEntity.Zugeordnet) {
            merkmale.ResetVerknüpfung();
            return;
        }

        merkmale.FestgelegteVorlaufTemperatur = Temperatur.FromGradC(heizflaechenBasisEntity.Vorlauftemperatur);
        // Return temperature is derived as flow minus spread, e.g. 55 °C flow with a spread of 10
        // gives 45 °C.
        merkmale.FestgelegteRücklaufTemperatur = Temperatur.FromGradC(heizflaechenBasisEntity.Vorlauftemperatur - heizflaechenBasisEntity.Spreizung);
        merkmale.Leistung = Leistung.FromWatt(heizflaechenBasisEntity.Leistung);
        merkmale.HeizflächenBeschreibung = heizflaechenBasisEntity.Beschreibung;
        merkmale.HeizflächenDokumentId = heizflaechenBasisEntity.HeizflaechenNummer.RootDocument.ToString();
        merkmale.HeizflächenNummer = heizflaechenBasisEntity.HeizflaechenNummer.ToString();
        merkmale.HeizflächenIndex = heizflaechenBasisEntity.HeizflaechenNummer.HeizflaechenIndex;
        merkmale.Etage = heizflaechenBasisEntity.HeizflaechenNummer.Etage;
        merkmale.Wohneinheit = heizflaechenBasisEntity.HeizflaechenNummer.Einheit;
        merkmale.RaumNummer = heizflaechenBasisEntity.HeizflaechenNummer.RaumNummer;
        merkmale.HeizflächenTyp = heizflaechenBasisEntity.HeizflaechenTyp.ToString();
        merkmale.Raumbezeichnung = heizflaechenBasisEntity.RaumBezeichnung;
        merkmale.FestgelegterInhalt = Volumen.FromLtr(heizflaechenBasisEntity.Wasserinhalt);

        // The type-specific data is added after the common fields and chosen by the entity's
        // runtime type; an entity of neither type gets only the common fields.
        if (heizflaechenBasisEntity is HeizkoerperEntity heizkoerperEntity) {
            ImportHeizkörperDaten(heizflaechenBasisEntity, heizfläche, heizkoerperEntity);
        }

        if (heizflaechenBasisEntity is FlaechenheizungEntity flaechenheizungEntity) {
            ImportFußbodenheizungsDaten(merkmale, flaechenheizungEntity);
        }
    }

    private void ImportFußbodenheizungsDaten(HeizflächenMerkmale merkmale, FlaechenheizungEntity flaechenheizungEntity) {
        // Direct cast: if the Merkmale are not FußbodenHeizungsMerkmale, an InvalidCastException
        // is thrown.
        var fußbodenHeizungsMerkmale = (FußbodenHeizungsMerkmale)merkmale;
        fußbodenHeizungsMerkmale.Länge = Länge.FromMeter(flaechenheizungEntity.HeizkreisLaenge);
        fußbodenHeizungsMerkmale.InnenDurchmesser = Durchmesser.FromMilliMeter(flaechenheizungEntity.Innendurchmesser);
        // R value is pressure loss per metre of circuit, e.g. a loss of 150 over 75 m gives 2 per
        // metre; a length of zero or less yields null instead of dividing.
        fußbodenHeizungsMerkmale.RWert = fußbodenHeizungsMerkmale.Länge.Value.InMeter > 0
            ? RWert.FromHPaProM(flaechenheizungEntity.Druckverlust / fußbodenHeizungsMerkmale.Länge.Value.InMeter)
            : null;
        fußbodenHeizungsMerkmale.TeilungAufenthaltszone = flaechenheizungEntity.TeilungAufenthaltszone;
        fußbodenHeizungsMerkmale.TeilungRandzone = flaechenheizungEntity.TeilungRandzone;
    }

    private void ImportHeizkörperDaten(HeizflaechenBasisEntity heizflaechenBasisEntity, Heizfläche heizfläche, HeizkoerperEntity heizkoerperEntity) {
        var heizflächenMerkmale = heizfläche.Merkmale;

        heizflächenMerkmale.HeizflächenHersteller = heizkoerperEntity.BDHHersteller;
        heizflächenMerkmale.HeizflächenArtikelNummer = heizkoerperEntity.BDHArtikelnummer;

        // The BDH manufacturer name is mapped to an id, which together with the BDH article number
        // forms the DatanormLink stored as the designed article.
        var manufacturerId = _vdiRadiatorManufacturerRepository.GetManufacturerId(heizkoerperEntity.BDHHersteller);
        heizfläche.AusgelegterArtikel = new DatanormLink(manufacturerId, heizkoerperEntity.BDHArtikelnummer);
        var article = _materialRepository.TryGetArticle(heizfläche.AusgelegterArtikel.ToArticleLink());
        // Short text 1 comes from the material catalogue when the article is found there,
        // otherwise from the entity's BDH product text; short text 2 is null when the article is
        // not found.
        heizflächenMerkmale.KurzText1 = article is null ? heizkoerperEntity.BDHProdukt : article.ShortText1;
        heizflächenMerkmale.KurzText2 = article?.ShortText2;

        if (heizflächenMerkmale is HeizKörperMerkmale heizKörperMerkmale) {
            // Infinite or non-positive zeta values are stored as ZetaWert.Zero.
            heizKörperMerkmale.ZetaWert = double.IsInfinity(heizflaechenBasisEntity.Zeta) || heizflaechenBasisEntity.Zeta <= 0
                ? ZetaWert.Zero
                : new ZetaWert(heizflaechenBasisEntity.Zeta);
            // The kv value is computed only for a positive pressure loss, with mass flow converted
            // to volume flow for water at a fixed 60 °C; otherwise KvWert keeps its previous
            // value.
            if (heizflaechenBasisEntity.Druckverlust > 0) {
                var volumenstrom = Wasser.Fluid.ConvertMassenstromToVolumenstrom(Massenstrom.FromKgProH(heizflaechenBasisEntity.Massenstrom), Temperatur.FromGradC(60));

                heizKörperMerkmale.KvWert = HydraulicCalculator.BerechneKvWert(DruckVerlust.FromPa(heizflaechenBasisEntity.Druckverlust), volumenstrom);
            }

            // Radiator length, depth and height are read as millimetres.
            heizKörperMerkmale.HeizkörperLänge = Länge.FromMilliMeter(heizkoerperEntity.Laenge);
            heizKörperMerkmale.HeizkörperTiefe = Länge.FromMilliMeter(heizkoerperEntity.Tiefe);
            heizKörperMerkmale.HeizkörperHöhe = Länge.FromMilliMeter(heizkoerperEntity.Hoehe);

            if (heizfläche is VentilHeizkörper ventilHeizkörper) {
                SetThermostatVentil(heizkoerperEntity, ventilHeizkörper);
            }
        }
    }

    private void SetThermostatVentil(HeizkoerperEntity heizkoerperEntity, VentilHeizkörper ventilHeizKörper) {
        // Looks up the valve insert by the valve's manufacturer, revision date and TGA number.
        var ventilDatanormLink = _productData.VdiRepository.TryGetDatanormLink(2, heizkoerperEntity.VentilHersteller,
            heizkoerperEntity.VentilRevisionsDatum, heizkoerperEntity.VentilTgaNummer);

        if (ventilDatanormLink != null) {
            // A found link is stored and the fixed product-sequence id is cleared; if none is
            // found, both keep their previous values.
            ventilHeizKörper.Merkmale.FestgelegterDatanormLinkVentilEinsatz = ventilDatanormLink;
            ventilHeizKörper.Merkmale.FestgelegteProduktfolgeIdVentilEinsatz = null;
        }

        // The flag reflects only this lookup, so it turns false on a failed lookup even when an
        // earlier link is still set.
        ventilHeizKörper.Merkmale.IsVentilEinsatzZuordnungOk = ventilDatanormLink != null;
    }
}
