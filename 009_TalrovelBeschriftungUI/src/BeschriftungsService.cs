/*
 * Creates label symbols in a CAD drawing for a set of labelable entities, and erases existing
 * label entities. ErstelleBeschriftung resolves each entity's object type with restrictions
 * ignored, groups the entities by type and orders the groups by a sort key. For each group it
 * reads the template setting row, collects BauteilBeschriftung items for entities that yield a
 * text, and then positions and draws them through the positioning service. The document and the
 * adjust flag are stored in fields by ErstelleBeschriftung and read later by
 * ZeichneBeschriftungsFeld and Draw, so the private drawing methods rely on that call having set
 * them. Progress is budgeted at 20 units per type group, half for collecting and half for drawing.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Beschriftung.Shared.Services.CodeSections;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Positionierung;
using Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Exceptions;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.UI.Daten;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Microsoft.Practices.Unity;
using Teigha.Geometry;
using Talrovel.Studio.CadApi;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Core.EntityModel.Pipework;

namespace Talrovel.Beschriftung.UI
{
    public class BeschriftungsService : IBeschriftungsService
    {
        private readonly IProgressIndicator _progressIndicator;
        private readonly IMessageCollection _messageCollection;
        private readonly IBeschriftungsSteuerungsParameterProvider _beschriftungsSteuerungsParameterProvider;
        /// <summary>
        /// Set on each non-empty call of ErstelleBeschriftung and used as the target document when
        /// label symbols are added.
        /// </summary>
        private IDrawing _cadDocument;
        private readonly IBeschriftungsVorlagenSelectorViewModel _beschriftungsVorlagenSelectorViewModel;
        private readonly IBeschriftungsDatenProviderAlt _beschriftungsDatenProvider;
        private readonly IPositionierungsService _positionierungsService;
        /// <summary>
        /// Stored per call; when true, ZeichneBeschriftungsFeld overwrites non-individual label
        /// settings with the template values.
        /// </summary>
        private bool _beschriftungAnpassen;

        public BeschriftungsService(IBeschriftungsVorlagenSelectorViewModel beschriftungsVorlagenSelectorViewModel,
                                    IBeschriftungsDatenProviderAlt beschriftungsDatenProvider,
                                    IPositionierungsService positionierungsService,
                                    IProgressIndicator progressIndicator,
                                    IMessageCollection messageCollection,
                                    IBeschriftungsSteuerungsParameterProvider beschriftungsSteuerungsParameterProvider)
        {
            _beschriftungsVorlagenSelectorViewModel = beschriftungsVorlagenSelectorViewModel;
            _beschriftungsDatenProvider = beschriftungsDatenProvider;
            _positionierungsService = positionierungsService;
            _progressIndicator = progressIndicator;
            _messageCollection = messageCollection;
            _beschriftungsSteuerungsParameterProvider = beschriftungsSteuerungsParameterProvider;
        }

        /// <summary>
        /// Any non-empty value of the document variable DEBUG enables debug data in the positioning
        /// service. The cast requires the drawing to be a CadDocument, otherwise an
        /// InvalidCastException is thrown.
        /// </summary>
        private void SetDebugMode(IDrawing cadDocument)
        {
            var debugVariable = ((CadDocument)cadDocument).ObjectRepository.GetObject<DocumentVariable<string>>("DEBUG");
            _positionierungsService.ShowDebugData = !string.IsNullOrEmpty(debugVariable.Value);
        }
        public void ErstelleBeschriftung(IDrawing cadDocument, IEnumerable<IBeschriftbareEntity> zuBeschriftendeEntities, bool beschriftungAnpassen)
        {
            // Debug mode is applied even when the entity list turns out to be empty.
            SetDebugMode(cadDocument);
            _beschriftungAnpassen = beschriftungAnpassen;
            // Materialized once so the emptiness check and the query below do not enumerate the
            // source twice; arrays are reused as they are.
            var entitiesToLabel = zuBeschriftendeEntities as IBeschriftbareEntity[] ?? zuBeschriftendeEntities.ToArray();
            // An empty input returns before progress starts, and _cadDocument keeps its previous
            // value.
            if (!entitiesToLabel.Any())
            {
                return;
            }

            _progressIndicator.Description = $"Beschriftung in Arbeit";
            _cadDocument = cadDocument;

            // The template file comes from the currently selected template; a null selection
            // throws a NullReferenceException here.
            var beschriftungsVorlage = new BeschriftungsVorlage(_beschriftungsVorlagenSelectorViewModel.SelectedVorlage.FileName);
            // The positioning service must know the document before any strategy asks it for an
            // optimal position.
            _positionierungsService.LoadCadDocument(_cadDocument);

            // Entities whose object type cannot be resolved (null) are dropped without any
            // message.
            var entitiesWithType = from item in entitiesToLabel
                                   let beschriftungsObjectTyp = GetBeschriftungsObjectTypOhneEinschränkungen((CadEntity)item)
                                   where beschriftungsObjectTyp != null
                                   select new { item, beschriftungsObjectTyp };

            // GroupBy never yields empty groups, so every group handed on below has at least one
            // entity, which the per-entity progress division depends on.
            var zuBeschriftendeEntitiesByType =
                entitiesWithType
                    .GroupBy(a => a.beschriftungsObjectTyp, a => a.item)
                    .Select(grouping => new { BeschriftungsType = grouping.Key, Entities = grouping })
                    .OrderBy(x => GetSortKey(x.BeschriftungsType))
                    .ToArray();

            const int progressValuesPerVorlagenSetting = 20;
            // Example: three type groups give a total of 60 progress units.
            _progressIndicator.StartWork(_progressIndicator.Description, zuBeschriftendeEntitiesByType.Length * progressValuesPerVorlagenSetting);

            // Aufgrund von Performance-Gründen die Zeichnung am Ende noch einmal neu zeichnen.
            using (new DisableRedrawAndActionsSection(_cadDocument))
            {
                foreach (var zuBeschriftendeEntitiesForType in zuBeschriftendeEntitiesByType)
                {
                    // Remembered so the value can be reset to exactly start + 20 after the group,
                    // even when the group is skipped or rounding left steps unused.
                    var progressValueAtBeginOfWork = _progressIndicator.ProgressValue;

                    BeschriftungsVorlageDataSet.BeschriftungsSettingsRow? beschriftungsSetting =
                        beschriftungsVorlage.DataSet.BeschriftungsSettings.FindByObjectTypeId(zuBeschriftendeEntitiesForType.BeschriftungsType);
                    // Groups without a setting row for their type, or whose row has no Merkmale,
                    // produce no labels but still consume their progress budget.
                    if (!string.IsNullOrEmpty(beschriftungsSetting?.Merkmale))
                    {
                        // Half of the group's budget (10 units) goes to collecting labels, the
                        // other half to drawing them.
                        var bauteilLabels =
                            ErmittleBauteilBeschriftungenFuerAutomatischeBeschriftung(
                                    beschriftungsSetting,
                                    zuBeschriftendeEntitiesForType.Entities.ToArray(),
                                    progressValuesPerVorlagenSetting/2)
                                .ToArray();
                        if (bauteilLabels.Any())
                        {
                            ZeichneBeschriftungsFelder(
                                bauteilLabels,
                                beschriftungsSetting,
                                progressValuesPerVorlagenSetting/2);
                        }
                    }
                    _progressIndicator.ProgressValue = progressValueAtBeginOfWork + progressValuesPerVorlagenSetting;
                }
            }
        }

        private string? GetBeschriftungsObjectTypOhneEinschränkungen(CadEntity item)
        {
            using (new IgnoriereBeschriftungsBeschränkungenSection(_beschriftungsSteuerungsParameterProvider))
            {
                return _beschriftungsDatenProvider.TryGetBeschriftungsObjectTyp(item);
            }
        }

        /// <summary>
        /// The key puts pipe kinds first (Verteilungsleitung, then Steig-/Fallleitung, then
        /// Stockwerk, then others) and asset groups second, with the full type name as tie breaker.
        /// Example: "Verteilungsleitung;PWH;X" becomes "A_B_Verteilungsleitung;PWH;X". "PWH_C;"
        /// does not contain "PWH;", so the two checks do not overlap.
        /// </summary>
        private string GetSortKey(string beschriftungsType)
        {
            string leitungsTypeSortKey = beschriftungsType.Contains("Verteilungsleitung") ? "A" :
                beschriftungsType.Contains("Steig-/Fallleitung") ? "B" :
                beschriftungsType.Contains("Stockwerk") ? "C" : "D";

            string assetGroupSortKey = beschriftungsType.Contains("PWC;") ? "A" :
                beschriftungsType.Contains("PWH;") ? "B" :
                beschriftungsType.Contains("PWH_C;") ? "C" : "D";

            return $"{leitungsTypeSortKey}_{assetGroupSortKey}_{beschriftungsType}";
        }

        /// <summary>
        /// A null list means all label entities in the drawing are erased. Entries that are not
        /// BeschriftungsEntity are ignored by OfType.
        /// </summary>
        public void LöscheBeschriftungsFelder(IDrawing cadDocument, IEnumerable<CadEntity>? zulöschendeEntities)
        {
            zulöschendeEntities ??= cadDocument.GetEntityRepository().GetEntities<BeschriftungsEntity>();
            var zulöschendeBeschriftungsFelder =
                from item in zulöschendeEntities.OfType<BeschriftungsEntity>()
                select item;

            // Redraw is suspended for the whole erase loop.
            using (new DisableRedrawAndActionsSection(cadDocument))
            {
                foreach (var zulöschendesBeschriftungsFeld in zulöschendeBeschriftungsFelder)
                {
                    zulöschendesBeschriftungsFeld.Erase();
                }
            }
        }

        /// <summary>
        /// Example for the progress arithmetic: 10 steps over 4 entities gives an increment of 2.5,
        /// so the value rises by 2, 5, 7 and 10. The truncating cast only loses fractions in
        /// between; the last step lands on the full budget.
        /// </summary>
        private IEnumerable<BauteilBeschriftung> ErmittleBauteilBeschriftungenFuerAutomatischeBeschriftung(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting, IBeschriftbareEntity[] entities, int progressStepsMax)
        {
            var result = new List<BauteilBeschriftung>();
            var progressIncrement = (double)progressStepsMax / entities.Length;
            var progressValueAtBeginOfWork = _progressIndicator.ProgressValue;

            var j = 0;
            foreach (var zuBeschriftendeEntity in entities)
            {
                ErmittleBauteilBeschriftung(beschriftungsSetting, zuBeschriftendeEntity, result);
                j++;
                _progressIndicator.ProgressValue = progressValueAtBeginOfWork + (int)(progressIncrement * j);
            }
            // Results are ordered by ascending Y, then ascending X, of the hanging point, which
            // sets the order in which labels are positioned and drawn.
            return result.OrderBy(item => item.AufhängePunkt.Y).ThenBy(item => item.AufhängePunkt.X);
        }

        /// <summary>
        /// Adds at most one item to result. Entities that are skipped or have no text add nothing.
        /// </summary>
        private void ErmittleBauteilBeschriftung(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting, IBeschriftbareEntity zuBeschriftendeEntity, List<BauteilBeschriftung> result)
        {
            // The labeling restrictions are ignored only while the skip conditions are checked.
            using (new IgnoriereBeschriftungsBeschränkungenSection(_beschriftungsSteuerungsParameterProvider))
            {
                // Wenn das Feld schon positioniert ist und dies auch beibehalten werden soll, nicht beschriften
                if (zuBeschriftendeEntity.Beschriftung.Beschriften == Beschriften.JaAberNichtNeuPositionieren ||
                    (zuBeschriftendeEntity.Beschriftung.Beschriften == Beschriften.Auto && !_beschriftungsDatenProvider.HatAutoBeschriftung((CadEntity)zuBeschriftendeEntity)))
                {
                    return;
                }
            }

            // The entity's own settings take precedence over those derived from the template row.
            var effektiveSettings = zuBeschriftendeEntity.Beschriftung.Settings ??
                                    beschriftungsSetting.AsBeschriftungsSetting();
            var beschriftungsText = TryGetBeschriftungsText(zuBeschriftendeEntity, effektiveSettings);
            // Errors while building the text were already reported by TryGetBeschriftungsText; the
            // entity is just skipped here.
            if (string.IsNullOrWhiteSpace(beschriftungsText))
            {
                return;
            }

            // The hanging point is the centre of the labeled entity; Position starts at the same
            // point and is replaced when the label is drawn.
            var relativePositionsAufhaengepunkt = zuBeschriftendeEntity.Beschriftung.BeschrifteteEntity.GetCadObject().CenterPoint;
            var bauteilBeschriftung = new BauteilBeschriftung
            {
                ZuBeschriftendeEntity = zuBeschriftendeEntity,
                AufhängePunkt = relativePositionsAufhaengepunkt,
                Position = relativePositionsAufhaengepunkt
            };
            result.Add(bauteilBeschriftung);
        }

        private void ZeichneBeschriftungsFelder(BauteilBeschriftung[] beschriftungsFelder, BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting, int progressStepsMax)
        {
            _positionierungsService.ClearDebugData();
            // Callers only pass non-empty arrays, so the division cannot be by zero.
            var progressIncrement = (double)progressStepsMax / beschriftungsFelder.Length;
            var progressValueAtBeginOfWork = _progressIndicator.ProgressValue;

            var j = 0;
            foreach (var beschriftungsFeld in beschriftungsFelder)
            {
                // && binds tighter than ||, so this reads (template allows labeling && Auto) ||
                // Ja. Entities set to Ja are always drawn; Auto ones only when the template row
                // allows it.
                if (beschriftungsSetting.Beschriften && beschriftungsFeld.ZuBeschriftendeEntity.Beschriftung.Beschriften == Beschriften.Auto || beschriftungsFeld.ZuBeschriftendeEntity.Beschriftung.Beschriften == Beschriften.Ja)
                {
                    ZeichneBeschriftungsFeld(beschriftungsSetting, beschriftungsFeld);
                }

                j++;
                _progressIndicator.ProgressValue = progressValueAtBeginOfWork + (int)(progressIncrement * j);
            }
        }

        private void ZeichneBeschriftungsFeld(BeschriftungsVorlageDataSet.BeschriftungsSettingsRow beschriftungsSetting, BauteilBeschriftung item)
        {
            // On first labeling the entity receives settings from the template row, marked as
            // non-individual, and its mode is switched to Ja. Later runs then draw it regardless
            // of the template's Beschriften flag.
            if (item.ZuBeschriftendeEntity.Beschriftung.Settings == null)
            {
                item.ZuBeschriftendeEntity.Beschriftung.Settings = beschriftungsSetting.AsBeschriftungsSetting();
                item.ZuBeschriftendeEntity.Beschriftung.Settings.IsIndividualLabel = false;
                item.ZuBeschriftendeEntity.Beschriftung.Beschriften = Beschriften.Ja;
            }

            var effektiveSettings = item.ZuBeschriftendeEntity.Beschriftung.Settings;
            // Adjusting only touches non-individual labels. Orientation is kept when the position
            // was set individually.
            if (_beschriftungAnpassen && !effektiveSettings.IsIndividualLabel)
            {
                effektiveSettings.TextStyle = beschriftungsSetting.TextStyleId;
                effektiveSettings.UseLayerColor = beschriftungsSetting.UseLayerColor;
                effektiveSettings.Merkmale = beschriftungsSetting.Merkmale;
                effektiveSettings.MerkmalFormat = beschriftungsSetting.MerkmalFormat;

                if (!effektiveSettings.IsIndividualPosition)
                {
                    // Converts between enum types by name; a name missing from TextOrientation
                    // makes Enum.Parse throw an ArgumentException.
                    effektiveSettings.TextOrientation = (TextOrientation)Enum.Parse(typeof(TextOrientation), beschriftungsSetting.TextOrientation.ToString());
                }
            }

            // An unknown strategy name falls back to the default strategy, but two strategies with
            // the same name make SingleOrDefault throw.
            var strategy = PositionierungsStrategie.AllStrategiesInThisAssembly.Where(strategy => strategy.Name == effektiveSettings.Positionierung).SingleOrDefault() ??
                           PositionierungsStrategie.DefaultStrategy;

            // Recomputed because the adjust step above may have changed Merkmale or format.
            var beschriftungsText = TryGetBeschriftungsText(item.ZuBeschriftendeEntity, effektiveSettings);
            if (string.IsNullOrWhiteSpace(beschriftungsText))
            {
                return;
            }

            // A temporary symbol at the origin is only used to measure the label's size; it is not
            // added to the drawing.
            var boundingBox = new BeschriftungsSymbol(Point3d.Origin, Point3d.Origin, item.ZuBeschriftendeEntity, effektiveSettings, beschriftungsText).CadObject.GetBoundingBox();

            // The strategy is prepared with the labeled entity, hanging point and label size
            // before the position search uses it.
            strategy.PrepareDataFor(item.ZuBeschriftendeEntity.Beschriftung.BeschrifteteEntity, item.AufhängePunkt, boundingBox);

            var relativePositionsAufhaengepunkt = item.ZuBeschriftendeEntity.Beschriftung.BeschrifteteEntity.GetCadObject().CenterPoint;
            var userRelativePosition = item.ZuBeschriftendeEntity.Beschriftung.RelativePosition;
            // An all-zero relative position means the user has not placed the label.
            var hasNoRelativePosition = Math.Abs(userRelativePosition.X) < double.Epsilon &&
                                        Math.Abs(userRelativePosition.Y) < double.Epsilon &&
                                        Math.Abs(userRelativePosition.Z) < double.Epsilon;

            // With a user offset the position is centre + offset, e.g. centre (10,5,0) and offset
            // (2,3,0) give (12,8,0); otherwise the positioning service searches one.
            var relativePositionsKoordinaten = hasNoRelativePosition ? _positionierungsService.ErmittleOptimalePosition(boundingBox, strategy) : relativePositionsAufhaengepunkt + userRelativePosition;
            // When no optimal position is found, the label is placed on the entity's centre.
            item.Position = relativePositionsKoordinaten ?? relativePositionsAufhaengepunkt;
            Draw(item, _cadDocument, effektiveSettings, beschriftungsText);

            // The positioning service redraws after each label, before the next label is
            // positioned.
            _positionierungsService.Redraw();

            item.ZuBeschriftendeEntity.Beschriftung.BeschrifteteEntity.UpdateDrawing(true);
        }

        /// <summary>
        /// Returns null when building the text throws. The exception is not rethrown but recorded
        /// as an entity error, so a single failing entity does not stop the whole run.
        /// </summary>
        private string? TryGetBeschriftungsText(IBeschriftbareEntity zuBeschriftendeEntity, BeschriftungsSetting effektiveSettings)
        {
            string? result = null;
            try
            {
                // Individual labels read their text with the labeling restrictions ignored;
                // template-based labels are subject to them.
                if (effektiveSettings.IsIndividualLabel)
                {
                    using (new IgnoriereBeschriftungsBeschränkungenSection(_beschriftungsSteuerungsParameterProvider))
                    {
                        result = _beschriftungsDatenProvider.GetBeschriftungsText((CadEntity)zuBeschriftendeEntity, effektiveSettings.Merkmale, effektiveSettings.MerkmalFormat);
                    }
                }
                else
                {
                    result = _beschriftungsDatenProvider.GetBeschriftungsText((CadEntity)zuBeschriftendeEntity, effektiveSettings.Merkmale, effektiveSettings.MerkmalFormat);
                }
            }
            catch (BeschriftungsException ex)
            {
                // Provider-specific errors and any other exception are reported with the same
                // message and key.
                var beschriftetesObjekt = zuBeschriftendeEntity.Beschriftung.BeschrifteteEntity;
                _messageCollection.Add(new EntityError($"Fehler '{ex.Message}' bei der Beschriftung von '{beschriftetesObjekt.LocalizedEntityTypeName}'" ,
                                                                beschriftetesObjekt, "MSG_BauteilBeschriftungsFehler", MessageLevel.Error));
            }
            catch (Exception ex)
            {
                var beschriftetesObjekt = zuBeschriftendeEntity.Beschriftung.BeschrifteteEntity;
                _messageCollection.Add(new EntityError($"Fehler '{ex.Message}' bei der Beschriftung von '{beschriftetesObjekt.LocalizedEntityTypeName}'", 
                                                                beschriftetesObjekt, "MSG_BauteilBeschriftungsFehler", MessageLevel.Error));
            }

            return result;
        }

        /// <summary>
        /// The final symbol is built at the computed position, linked to the hanging point, and
        /// added to the given document.
        /// </summary>
        private void Draw(BauteilBeschriftung item, IDrawing document, BeschriftungsSetting beschriftungssetting, string beschriftungsText)
        {
            if (!string.IsNullOrEmpty(beschriftungsText))
            {
                new BeschriftungsSymbol(item.Position, item.AufhängePunkt, item.ZuBeschriftendeEntity,  beschriftungssetting, beschriftungsText).AddToDrawing(document);
            }
        }
    }
}
