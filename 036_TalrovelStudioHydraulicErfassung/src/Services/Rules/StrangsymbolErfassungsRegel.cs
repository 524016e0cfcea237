/*
 * Turns Strang symbols drawn on different floors into connecting pipe segments in the network.
 * Execute collects every StrangEntity on the active trade's layers together with the floor found
 * at its first connection point, and rejects the drawing if any symbol lies in no floor. It then
 * groups the symbols by StrangId and layer in floor order. Within each group, consecutive symbols
 * are joined by a pipe segment between their model-space connection points, replacing any
 * component that already has the symbol's handle as its id. One coordinate transformation created
 * per run serves both the collecting and the point conversion.
 */
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services;
using Talrovel.Common.Services.Contracts;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.LayerColors;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.EntityModel;
using Talrovel.Studio.Hydraulic.Cad.Entities;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Rules
{
    internal class StrangsymbolErfassungsRegel : IRohrnetzErfassungsRegel
    {
        private readonly ICadDocument _cadDocument;
        private readonly IGewerkController _gewerkController;
        private readonly IProgressIndicator _progressIndicator;
        private readonly Func<GrundrissKoordinatenTransformation> _zeichnungsKoordinatenFactory;

        public StrangsymbolErfassungsRegel(ICadDocument cadDocument,
            Func<GrundrissKoordinatenTransformation> zeichnungsKoordinatenFactory, IGewerkController gewerkController,
            IProgressIndicator progressIndicator)
        {
            _cadDocument = cadDocument;
            _zeichnungsKoordinatenFactory = zeichnungsKoordinatenFactory;
            _gewerkController = gewerkController;
            _progressIndicator = progressIndicator;
            LocalizedName = "Erfasse Strangsymbole...";
            Priority = 15;
            Options = new ServiceRuleOptions();
        }

        public void LoadOptions()
        {
        }

        public string Description => "StrangsymbolErfassungsRegel";

        public string LocalizedName { get; set; }
        public int Priority { get; set; }
        public IServiceRuleOptions Options { get; }

        public void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk,
            LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("Strangsymbole erfassen...", 0);
            // Creating one transformation per run means floor lookup and point conversion use the
            // same floor layout.
            GrundrissKoordinatenTransformation zeichnungsKoordinaten = _zeichnungsKoordinatenFactory.Invoke();
            // ToArray runs the lazy collection once, so each symbol's floor is looked up once and
            // the array can be filtered and grouped without repeating the lookups.
            var alleStrangsymbole = GetStrangSymboleMitEtage(zeichnungsKoordinaten).ToArray();
            var stranngsymboleOhneEtage = alleStrangsymbole.Where(s => s.Etage == null).ToArray();
            // Any symbol without a floor aborts the whole run before the network is changed; the
            // exception names only the first such symbol's handle.
            if (stranngsymboleOhneEtage.Any())
            {
                throw new InvalidDrawingObjectException(DitaText.StrangsymboleSindNurInnerhalbVonEtagenrahmenZulaessig(),
                    stranngsymboleOhneEtage.First().StrangSymbol.Handle);
            }

            // Sorting by floor number before grouping keeps each group in floor order, because
            // GroupBy preserves source order. The key member named Etage holds the symbol's layer,
            // so symbols with the same StrangId on different layers form separate groups.
            var strangsymbole = alleStrangsymbole.OrderBy(item => item.Etage.FloorNr)
                    .GroupBy(item => new
                    {
                        item.StrangSymbol.StrangId,
                        Etage = item.StrangSymbol.Layer
                    })
                    .Select(strang => strang)
                    .ToList()
                ;

            foreach (var strang in strangsymbole)
            {
                // Both start empty for each group, so the first symbol in floor order only records
                // its point and adds no pipe.
                Point3d? letzterVerbindungspunkt = null;
                StrangEntity letztesStrangsymbol = null;
                foreach (StrangSymbolMitEtage strangSymbolMitEtage in strang)
                {
                    // Only the first connection is used, here as in the floor lookup; a symbol
                    // without connections makes First throw.
                    var verbindungsPunkt = strangSymbolMitEtage.StrangSymbol.Connections.First();
                    var strangsymbolVerbindungspunktInDraufsicht = zeichnungsKoordinaten.To3dModel(verbindungsPunkt.VerbindungsPunkt);
                    if (letztesStrangsymbol != null)
                    {
                        // The medium comes from the previous symbol's layer, which is the group's
                        // layer, because every member of a group has the same layer.
                        var medium = LayerMappingService.TryGetMediumOfLayer(letztesStrangsymbol.Layer);

                        if (!medium.HasValue)
                        {
                            // A layer without a medium ends only this group; later groups are
                            // still processed.
                            break;
                        }
                        // The pipe takes the current symbol's handle as its id, so an existing
                        // component with that id is removed first and a rerun replaces it instead
                        // of adding a second one; more than one match makes SingleOrDefault throw.
                        var rohrHandle = strangSymbolMitEtage.StrangSymbol.Handle;
                        RohrnetzBauteil vorhandenesRohr = targetNetwork.Bauteile.SingleOrDefault(b => b.ObjectId == rohrHandle);
                        if (vorhandenesRohr != null)
                        {
                            targetNetwork.RemoveBauteil(vorhandenesRohr);
                        }
                        PipeSegment pipeSegment = new PipeSegment
                        {
                            ObjectId = rohrHandle,
                            DisplayName = "EtagenVerbindungsRohr",
                            Medium = medium.Value
                        };
                        // Example: symbols on floors 0, 1 and 2 give two pipes, floor 0 to floor 1
                        // with the floor 1 symbol's handle, and floor 1 to floor 2 with the floor
                        // 2 symbol's handle.
                        targetNetwork.AddObject(
                            pipeSegment,
                            new[]
                            {
                                new PointWithMedium(letzterVerbindungspunkt.Value.AsPoint3D(), medium.Value),
                                new PointWithMedium(strangsymbolVerbindungspunktInDraufsicht.AsPoint3D(), medium.Value)
                            }
                        );
                    }
                    // Advancing both values here makes the next symbol connect to this one.
                    letztesStrangsymbol = strangSymbolMitEtage.StrangSymbol;
                    letzterVerbindungspunkt = strangsymbolVerbindungspunktInDraufsicht;
                }
            }
        }

        private IEnumerable<StrangSymbolMitEtage> GetStrangSymboleMitEtage(GrundrissKoordinatenTransformation zeichnungsKoordinaten)
        {
            // The layers come from the controller's active trade, not from the gewerk passed to
            // Execute.
            var zuErfassendeLayer = _gewerkController.AktivesGewerk.ZuErfassendeLayer.ToArray();
            var rohrRepository = _cadDocument.GetEntityRepository();
            // Each symbol on an included layer is yielded with the floor info for its first
            // connection point; that info is null when the point lies in no floor, which Execute
            // checks.
            foreach (var strangsuchSymbol in rohrRepository.GetEntities<StrangEntity>())
            {
                if (zuErfassendeLayer.Contains(strangsuchSymbol.Layer))
                {
                    yield return new StrangSymbolMitEtage(strangsuchSymbol,
                        zeichnungsKoordinaten.GetEtagenInfo(strangsuchSymbol.Connections.First().VerbindungsPunkt));
                }
            }
        }

        /// <summary>
        /// Pairs a symbol with its floor info; ToString shows handle, layer and floor.
        /// </summary>
        private class StrangSymbolMitEtage
        {
            public StrangSymbolMitEtage(StrangEntity strangsymbol,
                GrundrissKoordinatenTransformation.EtagenInfo etagenInfo)
            {
                StrangSymbol = strangsymbol;
                Etage = etagenInfo;
            }

            public StrangEntity StrangSymbol { get; }
            public GrundrissKoordinatenTransformation.EtagenInfo Etage { get; }

            public override string ToString() => $"{StrangSymbol.Handle}. Layer: {StrangSymbol.Layer}. {Etage}";
        }

        public void SaveOptions()
        {
        }

        public string Category { get; set; }
    }
}
