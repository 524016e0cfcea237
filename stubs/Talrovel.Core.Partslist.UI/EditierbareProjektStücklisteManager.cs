// Stand-in for the maker's Talrovel.Core.Partslist.UI (small working replacement): joins the project parts list
// with the manual one and adds article texts, groups and prices (project prices first, then Datanorm).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.UI.Model;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.UI.ViewModels
{
    /// <summary>
    /// Führt die Projektstückliste mit der manuell erfassten Stückliste des Projekts zusammen und ergänzt die
    /// Artikeldaten: Texte und Warengruppen aus der Datanorm, den Preis aus den Projektpreisen (*.prdb),
    /// sonst aus der Datanorm.
    /// </summary>
    public class EditierbareProjektStücklisteManager : IDisposable
    {
        private readonly string _preisDbFileName;
        private readonly string _manuelleStücklisteFilename;
        private readonly IUnfilteredProductData _productData;
        private readonly IExternesPreisRepository _externesPreisRepository;
        private bool _preiseGeladen;

        public EditierbareProjektStücklisteManager(
            string preisDbFileName,
            string manuelleStücklisteFilename,
            Func<string, string> tryGetProjectDocumentOfStücklistenFileName,
            IUnfilteredProductData productData,
            MaterialConfiguration materialConfiguration,
            IDatanormRepository datanormRepository,
            IExternesPreisRepository externesPreisRepository,
            ProgressManager progressManager)
        {
            _preisDbFileName = preisDbFileName;
            _manuelleStücklisteFilename = manuelleStücklisteFilename;
            _productData = productData;
            _externesPreisRepository = externesPreisRepository;
        }

        public Stückliste LoadOrCreateManuelleStückliste()
        {
            return File.Exists(_manuelleStücklisteFilename) ? StücklistenPersistor.Load(_manuelleStücklisteFilename) : new Stückliste();
        }

        public IEnumerable<T> CreateGesamtStückliste<T>(IEnumerable<KumulierteStücke> projektStückliste, IEnumerable<Stück> manuelleStückliste, IDatanormRepository datanormRepository)
            where T : StückViewModel, new()
        {
            return projektStückliste.Concat(manuelleStückliste.Select(s => new KumulierteStücke(new[] { s })))
                                    .Select(k => CreateStückViewModel<T>(k, datanormRepository))
                                    .ToArray();
        }

        private T CreateStückViewModel<T>(KumulierteStücke kumulierteStücke, IDatanormRepository datanormRepository)
            where T : StückViewModel, new()
        {
            var stück = kumulierteStücke.Stück;
            var artikel = stück.DatanormLink == null ? null : datanormRepository.TryGetArtikel(stück.DatanormLink);
            var warengruppe = artikel?.Warengruppe;
            var hauptwarengruppe = warengruppe?.ParentWarengruppe ?? warengruppe;
            var hersteller = stück.DatanormLink == null ? null : _productData?.HerstellerRepository.TryGetHersteller(stück.DatanormLink.HerstellerId);
            return new T
            {
                Stück = stück,
                AnzahlGesamt = kumulierteStücke.Menge,
                ArtikelBezeichnung = artikel != null ? artikel.Kurztext1 + " " + artikel.Kurztext2 : stück.ArtikelBezeichnung,
                MengenEinheit = stück.MengenEinheit,
                Einzelpreis = TryGetProjektPreis(stück) ?? artikel?.Preis ?? stück.Einzelpreis,
                HerstellerName = hersteller?.Name,
                HerstellerPriorität = hersteller?.Priorität ?? int.MaxValue,
                HauptWarengruppenRowId = (int)(hauptwarengruppe?.WarengruppeId ?? 0),
                HauptWarengruppenBezeichnung = hauptwarengruppe?.Bezeichnung,
                WarengruppenRowId = (int)(warengruppe?.WarengruppeId ?? 0),
                WarengruppenBezeichnung = warengruppe?.Bezeichnung,
                DatanormRowId = (int)(artikel?.ArtikelId ?? 0),
            };
        }

        private decimal? TryGetProjektPreis(Stück stück)
        {
            if (!_preiseGeladen)
            {
                _preiseGeladen = true;
                if (File.Exists(_preisDbFileName))
                {
                    _externesPreisRepository.Load(_preisDbFileName);
                }
            }

            return _externesPreisRepository.Filename != null && stück.DatanormLink != null ? _externesPreisRepository.TryGetArtikelPreis(stück.DatanormLink) : null;
        }

        public void Dispose()
        {
            _externesPreisRepository.Dispose();
        }
    }
}
