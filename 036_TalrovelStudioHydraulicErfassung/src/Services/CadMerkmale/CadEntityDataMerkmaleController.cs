/*
 * Moves Merkmale between CAD graphic objects and the Bauteil and Teilstrecke model of one Gewerk,
 * in both directions. While capturing, ErfasseBauteilUndTeilstreckenMerkmale reads each entity's
 * stored data through IronPersistenceMerkmaleController and applies the Bauteil part at once. It
 * parks the per-Einbauteil Teilstrecken part in ErfassteTeilstreckenMerkmaleCache, keyed by
 * ObjectId, and ÜbernehmeErfassteTeilstreckenMerkmale later drains that cache for each
 * Teilstrecke. Property change events write Merkmale back into the CAD objects, except while a
 * CadMerkmaleUpdateDisabledBlock is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.BauteilLibrary.Persistence;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Persistence.Exceptions;
using Talrovel.Core.Hydraulic.Persistence.Merkmale;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PinkPersistence;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.States.Events;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale
{
    /// <summary>
    /// Subclasses supply CreateTeilstreckenMerkmale and can override the virtual hooks for XDaten
    /// handling and for the corrections applied on first capture.
    /// </summary>
    public abstract class CadEntityDataMerkmaleController : ICadEntityDataMerkmaleController
    {
        /// <summary>
        /// Prefix of the per-Einbauteil keys built by BerechneEinbauteilId;
        /// TryRemoveAlteTeilstreckenMerkmale also uses it for the older keys that carry no Gewerk
        /// id.
        /// </summary>
        private const string EinbauteilKeyPrefix = "eb";
        /// <summary>
        /// Cache keys for entries built from entity Teilstreckendaten: a ProTeilstrecke entry is
        /// applied to the whole Teilstrecke, while ProBauteil entries from several components are
        /// summed.
        /// </summary>
        internal const string XdatenProTeilstrecke = "ProTeilstrecke";
        internal const string XdatenProBauteil = "ProBauteil";
        private readonly Func<ICollection<Bauabschnitt>> _bauabschnittFactory;
        private readonly ICadDocument _cadDocument;
        private readonly IMessageCollection _messageCollection;
        /// <summary>
        /// Created lazily by the Bauabschnitte property and set back to null by
        /// InitialisiereErfassungVonCadMerkmalen, so the next access calls the factory again.
        /// </summary>
        private ICollection<Bauabschnitt> _bauabschnitte;
        /// <summary>
        /// While true, SpeichereBauteilMerkmaleInCadDokument and
        /// SpeichereTeilstreckenMerkmaleInCadDokument write nothing; it is changed only through
        /// CadMerkmaleUpdateDisabledBlock.
        /// </summary>
        private bool _istCadMerkmalsUpdateDisabled;
        private readonly Action<CadEntityMerkmaleChangedEvent> _publishCadEntityMerkmaleChanged;
        private readonly IronPersistenceMerkmaleController _ironPersistenceMerkmaleController;
        private readonly Func<IComponentRepository> _bauteilRepository;
        /// <summary>
        /// Supplies an empty Merkmale object of the subclass's type, both as the accumulator for
        /// summed XDaten and as the replacement when captured data conflict.
        /// </summary>
        public abstract TeilstreckenMerkmale CreateTeilstreckenMerkmale();
        private IGewerk Gewerk { get; }

        public override string ToString()
        {
            // For a Gewerk whose ToString gives "G1" this returns
            // "G1-CadEntityDataMerkmaleController".
            return Gewerk + "-CadEntityDataMerkmaleController";
        }

        /// <summary>
        /// Keyed by the HauptBauteil ObjectId; each value holds the captured Teilstrecken Merkmale
        /// of that component by key, plus whether they came from a first capture. Entries are
        /// removed as ÜbernehmeErfassteTeilstreckenMerkmaleAusYDaten consumes them.
        /// </summary>
        internal readonly IDictionary<string, ErfassteTeilstreckenMerkmale> ErfassteTeilstreckenMerkmaleCache =
            new Dictionary<string, ErfassteTeilstreckenMerkmale>();

        public CadEntityDataMerkmaleController(IMessageCollection messageCollection, ICadDocument cadDocument, Func<ICollection<Bauabschnitt>> bauabschnittFactory,
            IGlobalEventAggregator globalEventAggregator,
            IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
            IGewerk gewerk,
            IronPersistenceMerkmaleController ironPersistenceMerkmaleController,
            Func<IComponentRepository> bauteilRepository)
        {
            Gewerk = gewerk;
            _messageCollection = messageCollection;
            _cadDocument = cadDocument;
            _bauabschnittFactory = bauabschnittFactory;
            // Every Bauteil or Teilstrecke property change from this Gewerk's aggregator leads to
            // a write into the CAD document, unless writes are disabled at that moment.
            gewerkAndDocumentEventAggregator.Subscribe<BauteilOderTeilstreckenPropertyChangedEvent>(OnBauteilOderTeilstreckenPropertyChanged);
            // The global aggregator is kept only inside this delegate, so publishing is the only
            // thing this class does with it.
            _publishCadEntityMerkmaleChanged = e => globalEventAggregator.Publish(e);
            _ironPersistenceMerkmaleController = ironPersistenceMerkmaleController;
            _bauteilRepository = bauteilRepository;
        }

        public void UpdateBauteilMerkmaleFromCadEntityData(IRohrnetzBauteil bauteil, CadGraphicObject cadGraphicObject)
        {
            // The stored data are read with import errors shown, because TryGetEntityDataMerkmale
            // always passes true.
            var entityDataMerkmale = TryGetEntityDataMerkmale(cadGraphicObject, new CadSymbolId(bauteil.BauteilSymbolId), bauteil.Merkmale.GetType());
            if (entityDataMerkmale != null)
            {
                // A stored Merkmale type that differs from the component's own type, or no stored
                // Bauteil Merkmale at all, leaves the component unchanged.
                if (entityDataMerkmale.BauteilMerkmale?.GetType() != bauteil.Merkmale.GetType())
                {
                    return;
                }
                // The flag stays set during the assignment, so any property change event it raises
                // cannot write the same values straight back into the CAD object.
                using (new CadMerkmaleUpdateDisabledBlock(this))
                {
                    bauteil.Merkmale = entityDataMerkmale.BauteilMerkmale;
                }
            }
        }

        /// <summary>
        /// A single event can carry both a Bauteil and a Teilstrecke; each one that is set is saved
        /// separately.
        /// </summary>
        private void OnBauteilOderTeilstreckenPropertyChanged(BauteilOderTeilstreckenPropertyChangedEvent args)
        {
            if (args.Bauteil != null)
            {
                SpeichereBauteilMerkmaleInCadDokument(args.Bauteil);
            }
            if (args.Teilstrecke != null)
            {
                SpeichereTeilstreckenMerkmaleInCadDokument(args.Teilstrecke);
            }
        }

        private ICollection<Bauabschnitt> Bauabschnitte => _bauabschnitte ?? (_bauabschnitte = _bauabschnittFactory());

        public void ErfasseBauteilUndTeilstreckenMerkmale(RohrnetzBaseEntity entity, IRohrnetzBauteil bauteil, bool istErstmaligeErfassung)
        {
            // Import errors are reported only on a first capture; on later captures unreadable
            // data just yield null and fall through to the XDaten path below.
            var merkmaleIronPersistence = TryGetEntityDataMerkmaleInternal(entity, istErstmaligeErfassung, bauteil.Merkmale.GetType());
            if (merkmaleIronPersistence?.BauteilMerkmale != null)
            {
                // Symbol properties from the component repository are copied into the loaded
                // Merkmale before they are assigned, using the first CAD handle of the component;
                // this is skipped when no repository factory was given.
                _bauteilRepository?.Invoke().CopySymbolPropertiesToMerkmale(merkmaleIronPersistence.BauteilMerkmale, new ComponentId(bauteil.BauteilSymbolId),
                    bauteil.GetCadHandles().First());
            }
            if (merkmaleIronPersistence != null)
            {
                if (merkmaleIronPersistence.BauteilMerkmale != null)
                {
                    // Loaded Merkmale are accepted when the component has none yet or when both
                    // have exactly the same runtime type; subclasses of each other count as
                    // different.
                    if (bauteil.Merkmale == null || bauteil.Merkmale != null && merkmaleIronPersistence.BauteilMerkmale.GetType() == bauteil.Merkmale.GetType())
                    {
                        if (istErstmaligeErfassung)
                        {
                            KorrigiereBauteilMerkmaleBeiErstmaligerErfassung(bauteil, merkmaleIronPersistence.BauteilMerkmale);
                        }
                        bauteil.Merkmale = merkmaleIronPersistence.BauteilMerkmale;
                    }
                    else
                    {
                        // A type mismatch is reported as a message that does not offer to delete
                        // the drawing object, and the component keeps its current Merkmale.
                        var invalidDrawingObjectException = new InvalidDrawingObjectException(
                            DitaText.ErfasstesMerkmalKonnteNichtGeladenWerden($"Unterschiedliche Merkmalstypen: '{merkmaleIronPersistence.BauteilMerkmale.GetType()}' vs. '{bauteil.Merkmale.GetType()}'"),
                            entity.Handle, null)
                        {
                            CanDeleteDrawingObject = false
                        };
                        _messageCollection.Add(invalidDrawingObjectException);
                    }
                }
                // The Teilstrecken part is not applied here; it is cached until the Teilstrecken
                // exist and ÜbernehmeErfassteTeilstreckenMerkmale is called.
                if (merkmaleIronPersistence.EinbauteilTeilstreckenMerkmale != null)
                {
                    if (istErstmaligeErfassung)
                    {
                        foreach (var teilstreckenMerkmale in merkmaleIronPersistence.EinbauteilTeilstreckenMerkmale.Values)
                        {
                            KorrigiereTeilstreckenMerkmaleBeiErstmaligerErfassung(teilstreckenMerkmale);
                        }
                    }
                    // A later capture of the same component replaces the earlier cache entry.
                    ErfassteTeilstreckenMerkmaleCache[bauteil.ObjectId] = new ErfassteTeilstreckenMerkmale(
                        merkmaleIronPersistence.EinbauteilTeilstreckenMerkmale, istErstmaligeErfassung);
                }
                else if (ErfassteTeilstreckenMerkmaleCache.ContainsKey(bauteil.ObjectId))
                {
                    ErfassteTeilstreckenMerkmaleCache.Remove(bauteil.ObjectId);
                }
            }
            else
            {
                // Only when no stored data could be read are the entity's Teilstreckendaten used
                // as the source.
                ErfasseTeilstreckenXDaten(entity, bauteil.ObjectId);
            }
            // Runs on every path, after the stored Merkmale have been applied, followed by the
            // component's OnDeserialize if it implements IDeserializable.
            ErfasseBauteilXDaten(entity, bauteil, istErstmaligeErfassung);
            (bauteil as IDeserializable)?.OnDeserialize();
        }

        /// <summary>
        /// Empty hook; subclasses read further component data from the entity here.
        /// </summary>
        public virtual void ErfasseBauteilXDaten(RohrnetzBaseEntity rohrnetzBaseEntity, IRohrnetzBauteil bauteil, bool istErstmaligeErfassung)
        {

        }

        /// <summary>
        /// Public entry point that always reports read errors to the message collection.
        /// </summary>
        public CadEntityMerkmale TryGetEntityDataMerkmale(CadGraphicObject cadGraphicObject, CadSymbolId cadSymbolId, Type bauteilMerkmaleType)
        {
            return TryGetEntityDataMerkmaleInternal(cadGraphicObject, true, cadSymbolId, bauteilMerkmaleType);
        }

        public virtual CadEntityMerkmale TryGetEntityDataMerkmaleInternal(CadEntity entity, bool showImportErrors, Type bauteilMerkmaleType)
        {
            return TryGetEntityDataMerkmaleInternal(entity.GetCadObject(), showImportErrors, new CadSymbolId(entity.SymbolId), bauteilMerkmaleType);
        }

        /// <summary>
        /// Any exception thrown while reading is caught and turned into a null result, so callers
        /// treat unreadable data the same as missing data.
        /// </summary>
        public virtual CadEntityMerkmale TryGetEntityDataMerkmaleInternal(CadGraphicObject cadGraphicObject, bool showImportErrors, CadSymbolId cadSymbolId, Type bauteilMerkmaleType)
        {
            try
            {
                return _ironPersistenceMerkmaleController.TryGetIronPersistenceMerkmale(new CadGraphicObjectBlobStore(cadGraphicObject), bauteilMerkmaleType);
            }
            catch (Exception ex)
            {
                if (showImportErrors)
                {
                    var invalidDrawingObjectException = new InvalidDrawingObjectException(
                        DitaText.ErfasstesMerkmalKonnteNichtGeladenWerden(ex.Message),
                        cadGraphicObject.Handle, null)
                    {
                        CanDeleteDrawingObject = false
                    };
                    _messageCollection.Add(invalidDrawingObjectException);
                }
                return null;
            }
        }


        /// <summary>
        /// Callers must dispose the returned block to restore the previous write state.
        /// </summary>
        public IDisposable CreateCadMerkmaleUpdateDisabledBlock()
        {
            return new CadMerkmaleUpdateDisabledBlock(this);
        }

        /// <summary>
        /// Must run before a new capture so that cached Teilstrecken Merkmale and Bauabschnitte
        /// from an earlier run are not reused.
        /// </summary>
        public virtual void InitialisiereErfassungVonCadMerkmalen()
        {
            _bauabschnitte = null;
            ErfassteTeilstreckenMerkmaleCache.Clear();
        }

        /// <summary>
        /// Saves the flag value it found and restores exactly that value on Dispose, so nested
        /// blocks work: disposing an inner block leaves the flag true until the outer one is
        /// disposed.
        /// </summary>
        private class CadMerkmaleUpdateDisabledBlock : IDisposable
        {
            private readonly CadEntityDataMerkmaleController _cadEntityDataMerkmaleController;
            private readonly bool _istCadMerkmalsUpdateDisabledOld;

            public CadMerkmaleUpdateDisabledBlock(CadEntityDataMerkmaleController cadEntityDataMerkmaleController)
            {
                _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
                _istCadMerkmalsUpdateDisabledOld = cadEntityDataMerkmaleController._istCadMerkmalsUpdateDisabled;
                cadEntityDataMerkmaleController._istCadMerkmalsUpdateDisabled = true;
            }

            public void Dispose()
            {
                _cadEntityDataMerkmaleController._istCadMerkmalsUpdateDisabled = _istCadMerkmalsUpdateDisabledOld;
            }
        }

        public void ClearCadMerkmale()
        {
            ErfassteTeilstreckenMerkmaleCache.Clear();
            var entityRepository = _cadDocument.GetEntityRepository();
            // Only entities on the layers this Gewerk captures are cleared, and the list is
            // materialised before the first CAD object is updated.
            var layers = Gewerk.ZuErfassendeLayer.ToArray();
            // Grouped by handle to remove duplicate entities; the first entity of each handle is
            // kept.
            foreach (var entity in entityRepository.GetEntities(null, layers).OfType<RohrnetzBaseEntity>().GroupBy(e => e.Handle).Select(g => g.First()).ToArray())
            {
                var cadObject = entity.GetCadObject();
                ClearCadMerkmal(cadObject);
            }
        }
        
        /// <summary>
        /// The keyed stored Merkmale are used only when the XDaten path applied nothing.
        /// </summary>
        public void ÜbernehmeErfassteTeilstreckenMerkmale(Teilstrecke teilstrecke)
        {
            if (!TryÜbernehmeErfassteTeilstreckenMerkmaleAusXDaten(teilstrecke))
            {
                ÜbernehmeErfassteTeilstreckenMerkmaleAusYDaten(teilstrecke);
            }
        }

        /// <summary>
        /// Returns one Einbauteil per HauptBauteil, leaving out generated components and those with
        /// an empty ObjectId or an ObjectId containing '_'.
        /// </summary>
        internal IEnumerable<Einbauteil> GetRelevanteEinbauteile(Teilstrecke teilstrecke)
        {
            var relevanteEinbauteile = new Dictionary<IRohrnetzBauteil, Einbauteil>();
            foreach (var einbauteil in teilstrecke.Einbauteile)
            {
                var hauptBauteil = einbauteil.HauptBauteil;
                if (!hauptBauteil.IstGeneriertesBauteil && !string.IsNullOrEmpty(hauptBauteil.ObjectId) && !hauptBauteil.ObjectId.Contains('_'))
                {
                    if (!relevanteEinbauteile.TryGetValue(hauptBauteil, out var interfering))
                    {
                        relevanteEinbauteile.Add(hauptBauteil, einbauteil);
                    }
                    else
                    {
                        var interferingId = interfering.BerechneIdVonEinbauteil();
                        var einbauteilId = einbauteil.BerechneIdVonEinbauteil();
                        // When several Einbauteile share a HauptBauteil, the one with the
                        // ordinally greatest id wins: with ids "A1" and "B2", "B2" is kept
                        // whichever comes first.
                        if (string.Compare(interferingId, einbauteilId, StringComparison.Ordinal) < 0)
                        {
                            relevanteEinbauteile[hauptBauteil] = einbauteil;
                        }
                    }
                }
            }
            // Sorting by ObjectId gives a stable order, which decides which component's
            // ProTeilstrecke entry is found first in
            // TryÜbernehmeErfassteTeilstreckenMerkmaleAusXDaten.
            return relevanteEinbauteile.Values.OrderBy(eb => eb.HauptBauteil.ObjectId);
        }

        internal void SpeichereBauteilMerkmaleInCadDokument(IRohrnetzBauteil bauteil)
        {
            // Generated components and those without an ObjectId have no CAD object of their own,
            // so nothing is written for them.
            if (!_istCadMerkmalsUpdateDisabled && _cadDocument != null && !bauteil.IstGeneriertesBauteil && !string.IsNullOrEmpty(bauteil.ObjectId))
            {
                using (new IgnoreCadDocumentModificationsSection(_cadDocument, true))
                {
                    var cadObject = _cadDocument.CadObjects.GetCadObject(bauteil.ObjectId);
                    // The existing stored data are read first so that the per-Einbauteil
                    // Teilstrecken entries survive when only the Bauteil Merkmale are replaced.
                    var merkmaleIronPersistence = _ironPersistenceMerkmaleController.TryGetIronPersistenceMerkmale(new CadGraphicObjectBlobStore(cadObject), bauteil.Merkmale.GetType());
                    var ep = new CadEntityMerkmale
                    {
                        BauteilMerkmale = bauteil.Merkmale,
                        EinbauteilTeilstreckenMerkmale = merkmaleIronPersistence?.EinbauteilTeilstreckenMerkmale
                    };
                    _ironPersistenceMerkmaleController.SaveIronPersistenceBauteilUndTeilstreckenMerkmale(ep, new CadGraphicObjectBlobStore(cadObject), GetComponentKind(bauteil.BauteilSymbolId));
                    _cadDocument.CadObjects.Update(cadObject);
                    // Subscribers of the global aggregator learn which CAD object of which Gewerk
                    // received new Merkmale.
                    _publishCadEntityMerkmaleChanged(new CadEntityMerkmaleChangedEvent(Gewerk, cadObject));
                }
            }
        }

        public void SpeichereTeilstreckenMerkmaleInCadDokument(Teilstrecke teilstrecke)
        {
            if (!_istCadMerkmalsUpdateDisabled && _cadDocument != null)
            {
                using (new IgnoreCadDocumentModificationsSection(_cadDocument, true))
                {
                    // Each relevant Einbauteil's HauptBauteil stores its own copy of the
                    // Teilstrecke's Merkmale, under a key specific to that Einbauteil.
                    foreach (var einbauteil in GetRelevanteEinbauteile(teilstrecke).ToArray())
                    {
                        SpeichereTeilstreckenMerkmaleInCadEntity(teilstrecke.Merkmale, einbauteil);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the component's stored data, keeps its Bauteil Merkmale, and changes only the
        /// entry for this Einbauteil in the Teilstrecken dictionary.
        /// </summary>
        private void SpeichereTeilstreckenMerkmaleInCadEntity(TeilstreckenMerkmale teilstreckenMerkmale, Einbauteil einbauteil)
        {
            var bauteil = einbauteil.HauptBauteil;
            var cadSymbolId = new CadSymbolId(bauteil.BauteilSymbolId);
            var cadObject = _cadDocument.CadObjects.GetCadObject(bauteil.ObjectId);
            var merkmaleIronPersistence = _ironPersistenceMerkmaleController.TryGetIronPersistenceMerkmale(new CadGraphicObjectBlobStore(cadObject), bauteil.Merkmale.GetType());
            CadEntityMerkmale neueMerkmale = new CadEntityMerkmale
            {
                BauteilMerkmale = merkmaleIronPersistence?.BauteilMerkmale,
                EinbauteilTeilstreckenMerkmale = merkmaleIronPersistence?.EinbauteilTeilstreckenMerkmale ?? new Dictionary<string, TeilstreckenMerkmale>()
            };
            // The current key includes the Gewerk id; an entry under the older key without it is
            // dropped before the new one is written.
            var einbauteilId = BerechneEinbauteilId(einbauteil, Gewerk.Id);
            TryRemoveAlteTeilstreckenMerkmale(einbauteil, neueMerkmale.EinbauteilTeilstreckenMerkmale);
            try
            {
                // Merkmale without user values are not stored; the entry is removed instead, so an
                // unchanged Teilstrecke leaves no data on the CAD object.
                if (teilstreckenMerkmale == null || !teilstreckenMerkmale.HasUserValues)
                {
                    ResetTeilstreckenMerkmaleVonEinbauteilInCadEntity(neueMerkmale, einbauteilId, cadObject, cadSymbolId);
                }
                else
                {
                    neueMerkmale.EinbauteilTeilstreckenMerkmale[einbauteilId] = teilstreckenMerkmale;
                    SpeichereMerkmaleInCadObject(neueMerkmale, cadObject, cadSymbolId);
                }
                _ironPersistenceMerkmaleController.SaveIronPersistenceBauteilUndTeilstreckenMerkmale(neueMerkmale, new CadGraphicObjectBlobStore(cadObject), GetComponentKind(bauteil.BauteilSymbolId));
            }
            catch (MissingDataBlockTypeMappingException ex)
            {
                // A missing data block type mapping is reported as a message on the Einbauteil
                // instead of stopping the save of the remaining Einbauteile.
                var exception = new InvalidBauteilException(einbauteil,
                    DitaText.Create_Deprecated($"Interner Fehler beim Speichern der Bauteilmerkmale des Symbols: {ex.Message}.", "BauteilMerkmaleNichtSpeicherbar"),
                    ex);
                _messageCollection.Add(exception);
            }
        }

        /// <summary>
        /// For a Gewerk id "G1" and an Einbauteil id "123" the key is "ebG1123"; without a Gewerk
        /// id it is "eb123", the older form.
        /// </summary>
        internal static string BerechneEinbauteilId(Einbauteil einbauteil, string gewerkId)
        {
            if (gewerkId != null)
            {
                return EinbauteilKeyPrefix + gewerkId + einbauteil.BerechneIdVonEinbauteil();
            }
            else
            {
                return EinbauteilKeyPrefix + einbauteil.BerechneIdVonEinbauteil();
            }
        }

        /// <summary>
        /// Removes and returns the entry under the older key without Gewerk id, or null when there
        /// is none.
        /// </summary>
        private TeilstreckenMerkmale TryRemoveAlteTeilstreckenMerkmale(Einbauteil einbauteil, IDictionary<string, TeilstreckenMerkmale> merkmale)
        {
            var alteEinbauteilId = BerechneEinbauteilId(einbauteil, null);
            TeilstreckenMerkmale alteMerkmale;
            if (merkmale.TryGetValue(alteEinbauteilId, out alteMerkmale))
            {
                merkmale.Remove(alteEinbauteilId);
            }
            return alteMerkmale;
        }

        /// <summary>
        /// Removes the entry of this Einbauteil; when no entries remain, either the dictionary or,
        /// without Bauteil Merkmale, the whole data set is dropped.
        /// </summary>
        private void ResetTeilstreckenMerkmaleVonEinbauteilInCadEntity(CadEntityMerkmale neueMerkmale, string einbauteilId, CadGraphicObject cadGraphicObject, CadSymbolId cadSymbolId)
        {
            if (neueMerkmale.EinbauteilTeilstreckenMerkmale.ContainsKey(einbauteilId))
            {
                neueMerkmale.EinbauteilTeilstreckenMerkmale.Remove(einbauteilId);
            }
            if (!neueMerkmale.EinbauteilTeilstreckenMerkmale.Any())
            {
                if (neueMerkmale.BauteilMerkmale == null)
                {
                    neueMerkmale = null;
                }
                else
                {
                    neueMerkmale.EinbauteilTeilstreckenMerkmale = null;
                }
            }
            SpeichereMerkmaleInCadObject(neueMerkmale, cadGraphicObject, cadSymbolId);
        }

        /// <summary>
        /// Null data clear the stored data of the object, otherwise the data are saved and the
        /// object is updated in the document.
        /// </summary>
        private void SpeichereMerkmaleInCadObject(CadEntityMerkmale neueMerkmale, CadGraphicObject cadGraphicObject, CadSymbolId cadSymbolId)
        {
            if (neueMerkmale == null)
            {
                ClearCadMerkmal(cadGraphicObject);
            }
            else
            {
                _ironPersistenceMerkmaleController.SaveIronPersistenceBauteilUndTeilstreckenMerkmale(neueMerkmale, new CadGraphicObjectBlobStore(cadGraphicObject), GetComponentKind(cadSymbolId.Value));
                _cadDocument.CadObjects.Update(cadGraphicObject);
            }
        }

        /// <summary>
        /// A null symbol id, or a symbol the repository does not know, yields NOT_SPECIFIED.
        /// </summary>
        private componentKind GetComponentKind(string symbolId)
        {
            return symbolId == null ? componentKind.NOT_SPECIFIED : _bauteilRepository().GetComponent(new ComponentId(symbolId))?.ComponentKind ?? componentKind.NOT_SPECIFIED;
        }


        /// <summary>
        /// Turns the entity's Teilstreckendaten into a one-entry cache dictionary for the
        /// component; nothing is cached when the entity does not ask for its data to be taken over.
        /// </summary>
        public virtual void ErfasseTeilstreckenXDaten(RohrnetzBaseEntity rohrnetzBaseEntity, string bauteilHandle)
        {
            var teilstreckenInfo = rohrnetzBaseEntity.Teilstreckendaten;
            var teilstreckenMerkmale = CreateTeilstreckenMerkmale();

            if (!TryÜbernehmeTeilstreckenDaten(rohrnetzBaseEntity, teilstreckenMerkmale))
            {
                return;
            }

            // DatenFuerKompletteTeilstreckeUebernehmen decides whether the values count for the
            // whole Teilstrecke or are summed with those of other components.
            var prefix = teilstreckenInfo.DatenFuerKompletteTeilstreckeUebernehmen ? XdatenProTeilstrecke : XdatenProBauteil;
            var merkmaleDict = new Dictionary<string, TeilstreckenMerkmale>
            {
                [prefix] = teilstreckenMerkmale
            };
            // Cached as a first capture, and replacing any entry already cached for this ObjectId.
            ErfassteTeilstreckenMerkmaleCache[bauteilHandle] = new ErfassteTeilstreckenMerkmale(merkmaleDict, true);
        }

        /// <summary>
        /// Copies the 45° and 90° bend counts and the length, given in metres, into the Merkmale;
        /// returns false and copies nothing when UebernehmeTeilstreckenDaten is off.
        /// </summary>
        protected virtual bool TryÜbernehmeTeilstreckenDaten(RohrnetzBaseEntity rohrnetzBaseEntity, TeilstreckenMerkmale teilstreckenMerkmale)
        {
            var teilstreckenInfo = rohrnetzBaseEntity.Teilstreckendaten;
            if (!teilstreckenInfo.UebernehmeTeilstreckenDaten)
            {
                return false;
            }
            teilstreckenMerkmale.FestgelegteAnzahlWinkel45Grad = teilstreckenInfo.AnzahlWinkel45Grad;
            teilstreckenMerkmale.FestgelegteAnzahlWinkel90Grad = teilstreckenInfo.AnzahlWinkel90Grad;
            teilstreckenMerkmale.FestgelegteLänge = Länge.FromMeter(teilstreckenInfo.LaengeInMetern);
            return true;
        }

        /// <summary>
        /// Writes the entity's own data back into its CAD object and then redraws it.
        /// </summary>
        public virtual void SpeichereXDatenInCadObject(RohrnetzBaseEntity rohrnetzBaseEntity)
        {
            rohrnetzBaseEntity.Save(rohrnetzBaseEntity.GetCadObject());
            rohrnetzBaseEntity.UpdateDrawing(false);
        }

        /// <summary>
        /// On first capture the stored segment number and the type taken from the drawing are not
        /// carried over: the number becomes 0 and no longer counts as fixed.
        /// </summary>
        public virtual void KorrigiereTeilstreckenMerkmaleBeiErstmaligerErfassung(TeilstreckenMerkmale teilstreckenMerkmale)
        {
            if (teilstreckenMerkmale.IstFestgelegteTeilstreckenNummer)
            {
                teilstreckenMerkmale.IstFestgelegteTeilstreckenNummer = false;
            }
            teilstreckenMerkmale.TeilstreckenNummer = 0;
            teilstreckenMerkmale.TeilstreckenTypAusZeichnung = null;
        }

        /// <summary>
        /// Empty hook for corrections to Bauteil Merkmale on first capture.
        /// </summary>
        public virtual void KorrigiereBauteilMerkmaleBeiErstmaligerErfassung(IRohrnetzBauteil referenzBauteil, BauteilMerkmale merkmale)
        {

        }

        /// <summary>
        /// Returns true when Teilstrecken Merkmale from entity XDaten were applied to the
        /// Teilstrecke.
        /// </summary>
        public virtual bool TryÜbernehmeErfassteTeilstreckenMerkmaleAusXDaten(Teilstrecke teilstrecke)
        {
            var relevanteEinbauteile = GetRelevanteEinbauteile(teilstrecke).ToArray();
            // Without relevant Einbauteile there is nothing to read, and the keyed path gets its
            // turn.
            if (!relevanteEinbauteile.Any())
            {
                return false;
            }
            var kumulierteErfassteTeilstreckenMerkmale = CreateTeilstreckenMerkmale();
            foreach (var einbauteil in relevanteEinbauteile)
            {
                var hauptBauteil = einbauteil.HauptBauteil;
                if (ErfassteTeilstreckenMerkmaleCache.TryGetValue(hauptBauteil.ObjectId, out var erfassteTeilstreckenMerkmale))
                {
                    if (erfassteTeilstreckenMerkmale.Merkmale.TryGetValue(XdatenProTeilstrecke, out var teilstreckenMerkmale))
                    {
                        // The first ProTeilstrecke entry, in ObjectId order, whose TeilstreckenId
                        // is null or equals this Teilstrecke's is applied to every relevant
                        // Einbauteil and ends the search.
                        if (teilstreckenMerkmale.TeilstreckenId == null || teilstreckenMerkmale.TeilstreckenId == teilstrecke.TeilstreckenId)
                        {
                            //alle Einbauteile übernehmen, wenn sie zur gleichen Teilstrecke gehören.
                            ErsetzeTeilstreckenMerkmale(teilstrecke, relevanteEinbauteile, teilstreckenMerkmale);
                            OnTeilstreckenXDatenÜbernahme(relevanteEinbauteile);
                            return true;
                        }
                    }
                    else if (erfassteTeilstreckenMerkmale.Merkmale.TryGetValue(XdatenProBauteil, out teilstreckenMerkmale) && teilstreckenMerkmale != null)
                    {
                        // ProBauteil values are summed over the components; ProTeilstrecke entries
                        // belonging to a different Teilstrecke are skipped.
                        KumuliereTeilstreckenMerkmale(teilstreckenMerkmale, kumulierteErfassteTeilstreckenMerkmale);
                    }
                }
            }
            // When none of length, 45° count or 90° count was set by any component, nothing is
            // applied and the keyed path is tried.
            if (!kumulierteErfassteTeilstreckenMerkmale.FestgelegteLänge.HasValue
                && !kumulierteErfassteTeilstreckenMerkmale.FestgelegteAnzahlWinkel45Grad.HasValue
                && !kumulierteErfassteTeilstreckenMerkmale.FestgelegteAnzahlWinkel90Grad.HasValue)
            {
                return false;
            }
            ErsetzeTeilstreckenMerkmale(teilstrecke, relevanteEinbauteile, kumulierteErfassteTeilstreckenMerkmale);
            OnTeilstreckenXDatenÜbernahme(relevanteEinbauteile);
            return true;
        }

        /// <summary>
        /// Turns off UebernehmeTeilstreckenDaten on each component's entity and saves it, so
        /// TryÜbernehmeTeilstreckenDaten ignores the same data on the next capture.
        /// </summary>
        public virtual void OnTeilstreckenXDatenÜbernahme(IEnumerable<Einbauteil> relevanteEinbauteile)
        {
            using (new IgnoreCadDocumentModificationsSection(_cadDocument, true))
            {
                var entityRepository = _cadDocument.GetEntityRepository();
                foreach (var einbauteil in relevanteEinbauteile)
                {
                    var bauteil = einbauteil.HauptBauteil;
                    var entity = entityRepository.GetEntity<RohrnetzBaseEntity>(new CadHandle(bauteil.ObjectId));
                    if (entity != null && entity.Teilstreckendaten.UebernehmeTeilstreckenDaten)
                    {
                        entity.Teilstreckendaten.UebernehmeTeilstreckenDaten = false;
                        SpeichereXDatenInCadObject(entity);
                    }
                }
            }
        }

        /// <summary>
        /// Adds each value that is set to the running total; a null total takes the value as is.
        /// Lengths of 2 m and 3 m give 5 m; 45° counts of 1 and null give 1.
        /// </summary>
        private void KumuliereTeilstreckenMerkmale(TeilstreckenMerkmale hydraulikMerkmale, TeilstreckenMerkmale kumulierteTeilstreckenDaten)
        {
            if (hydraulikMerkmale.FestgelegteLänge != null)
            {
                kumulierteTeilstreckenDaten.FestgelegteLänge = kumulierteTeilstreckenDaten.FestgelegteLänge == null
                    ? hydraulikMerkmale.FestgelegteLänge
                    : kumulierteTeilstreckenDaten.FestgelegteLänge + hydraulikMerkmale.FestgelegteLänge;
            }
            if (hydraulikMerkmale.FestgelegteAnzahlWinkel45Grad != null)
            {
                kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel45Grad = kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel45Grad == null
                    ? hydraulikMerkmale.FestgelegteAnzahlWinkel45Grad
                    : kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel45Grad + hydraulikMerkmale.FestgelegteAnzahlWinkel45Grad;
            }
            if (hydraulikMerkmale.FestgelegteAnzahlWinkel90Grad != null)
            {
                kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel90Grad = kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel90Grad == null
                    ? hydraulikMerkmale.FestgelegteAnzahlWinkel90Grad
                    : kumulierteTeilstreckenDaten.FestgelegteAnzahlWinkel90Grad + hydraulikMerkmale.FestgelegteAnzahlWinkel90Grad;
            }
        }

        /// <summary>
        /// Applies captured Merkmale to the Teilstrecke and saves them to every relevant Einbauteil
        /// under its key.
        /// </summary>
        private void ErsetzeTeilstreckenMerkmale(Teilstrecke teilstrecke, IEnumerable<Einbauteil> relevanteEinbauteile, TeilstreckenMerkmale erfassteMerkmale)
        {
            erfassteMerkmale.TeilstreckenId = teilstrecke.TeilstreckenId;
            // A fixed Teilstrecken type that is not valid for the Teilstrecke's medium is dropped
            // before the Merkmale are applied.
            if (erfassteMerkmale.FestgelegterTeilstreckenTyp != null && !TeilstreckenTypMediumValidator.IsValidTeilstreckenTyp(erfassteMerkmale.FestgelegterTeilstreckenTyp.Value, teilstrecke.Medium))
            {
                erfassteMerkmale.FestgelegterTeilstreckenTyp = null;
            }
            teilstrecke.SetMerkmale(erfassteMerkmale);
            SpeichereTeilstreckenMerkmale(erfassteMerkmale, relevanteEinbauteile);
        }

        /// <summary>
        /// Collects the keyed entries of all relevant Einbauteile from the cache, picks one set of
        /// Merkmale, and removes each entry it reads from the cache.
        /// </summary>
        public virtual void ÜbernehmeErfassteTeilstreckenMerkmaleAusYDaten(Teilstrecke teilstrecke)
        {
            TeilstreckenMerkmale merkmale = null;
            var erstErfasstNochNotFound = false;
            bool erstErfasst = false;
            var relevanteEinbauteile = GetRelevanteEinbauteile(teilstrecke).ToArray();
            var allEinbauteileErfasst = true;
            var einbauteileZuMehrerenTeilstrecken = false;
            foreach (var einbauteil in relevanteEinbauteile)
            {
                var hauptBauteil = einbauteil.HauptBauteil;
                if (ErfassteTeilstreckenMerkmaleCache.TryGetValue(hauptBauteil.ObjectId, out var erfassteMerkmale))
                {
                    var aktEinbauteilId = BerechneEinbauteilId(einbauteil, Gewerk.Id);
                    var merkmalGefunden = erfassteMerkmale.Merkmale.TryGetValue(aktEinbauteilId, out var erfassteMerkmaleEinbauteil);
                    // The older-key entry is always removed; when no current-key entry exists, it
                    // is moved under the current key so it is read like one.
                    var altMerkmale = TryRemoveAlteTeilstreckenMerkmale(einbauteil, erfassteMerkmale.Merkmale);
                    if (!merkmalGefunden && altMerkmale != null)
                    {
                        merkmalGefunden = true;
                        erfassteMerkmaleEinbauteil = altMerkmale;
                        erfassteMerkmale.Merkmale.Add(aktEinbauteilId, altMerkmale);
                    }
                    if (merkmalGefunden)
                    {
                        // The first entry found is the candidate; later entries only mark
                        // conflicts or replace a candidate that did not come from a first capture.
                        if (merkmale == null)
                        {
                            merkmale = erfassteMerkmaleEinbauteil;
                            erstErfasst = erfassteMerkmale.IstErstmaligeErfassung;
                        }
                        else
                        {
                            var gleicheTeilstreckeId = merkmale.TeilstreckenId == erfassteMerkmaleEinbauteil.TeilstreckenId;
                            if (!gleicheTeilstreckeId)
                            {
                                einbauteileZuMehrerenTeilstrecken = true;
                            }
                            if (erstErfasst)
                            {
                                if (erfassteMerkmale.IstErstmaligeErfassung && !gleicheTeilstreckeId)
                                {
                                    erstErfasstNochNotFound = true;
                                }
                            }
                            else if (erfassteMerkmale.IstErstmaligeErfassung && erfassteMerkmaleEinbauteil.TeilstreckenId != null)
                            {
                                // An entry from a first capture that has a TeilstreckenId takes
                                // precedence over a candidate from a later capture.
                                merkmale = erfassteMerkmaleEinbauteil;
                                erstErfasst = true;
                            }
                        }
                        // Consumed entries leave the cache, and a component whose dictionary
                        // becomes empty is removed entirely.
                        erfassteMerkmale.Merkmale.Remove(aktEinbauteilId);
                        if (!erfassteMerkmale.Merkmale.Values.Any())
                        {
                            ErfassteTeilstreckenMerkmaleCache.Remove(hauptBauteil.ObjectId);
                        }
                    }
                    else
                    {
                        allEinbauteileErfasst = false;
                    }
                }
                else
                {
                    allEinbauteileErfasst = false;
                }
            }
            // Two first-capture entries with different TeilstreckenIds cannot both be right, so
            // the Teilstrecke gets empty Merkmale and the stored entries of all its Einbauteile
            // are reset.
            if (erstErfasstNochNotFound)
            {
                merkmale = CreateTeilstreckenMerkmale();
                merkmale.TeilstreckenId = teilstrecke.TeilstreckenId;
                teilstrecke.SetMerkmale(merkmale);
                SpeichereTeilstreckenMerkmale(null, relevanteEinbauteile);
                return;
            }
            if (merkmale != null)
            {
                // The candidate is applied when entries were missing or disagree, came from a
                // first capture, or belong to another TeilstreckenId; otherwise nothing is
                // written.
                if (!allEinbauteileErfasst || einbauteileZuMehrerenTeilstrecken || erstErfasst || teilstrecke.TeilstreckenId != merkmale.TeilstreckenId)
                {
                    // nur wenn bei mind. einem Einbauteil Änderungen vorhanden sind, wird übernommen
                    ErsetzeTeilstreckenMerkmale(teilstrecke, relevanteEinbauteile, merkmale);
                }
            }
        }

        /// <summary>
        /// A null Merkmale value removes the entry of each Einbauteil, as
        /// SpeichereTeilstreckenMerkmaleInCadEntity treats null like Merkmale without user values.
        /// </summary>
        public virtual void SpeichereTeilstreckenMerkmale(TeilstreckenMerkmale teilstreckenMerkmale, IEnumerable<Einbauteil> einbauteile)
        {
            using (new IgnoreCadDocumentModificationsSection(_cadDocument, true))
            {
                foreach (var einbauteil in einbauteile)
                {
                    SpeichereTeilstreckenMerkmaleInCadEntity(teilstreckenMerkmale, einbauteil);
                }
            }
        }

        /// <summary>
        /// Clears YData and EntityData only when they hold binary data, and updates the object in
        /// the document only when something was cleared.
        /// </summary>
        private void ClearCadMerkmal(CadGraphicObject cadGraphicObject)
        {
            var dataCleared = cadGraphicObject.YData.ContainsBinaryData();
            var xdataCleared = cadGraphicObject.EntityData.ContainsBinaryData();
            if (dataCleared)
            {
                cadGraphicObject.YData.Clear();
            }
            if (xdataCleared)
            {
                cadGraphicObject.EntityData.Clear();
            }
            if (dataCleared || xdataCleared)
            {
                _cadDocument.CadObjects.Update(cadGraphicObject);
            }
        }
    }
}
