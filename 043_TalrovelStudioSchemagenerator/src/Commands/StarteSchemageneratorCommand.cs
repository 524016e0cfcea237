/*
 * Generates a pipe schema into an empty drawing. It refuses to run when the drawing already holds
 * CAD objects. Otherwise it asks SchemageneratorManager for pipe data, using the current trade,
 * the document's manufacturer and the BauteilLibrary folder under ProgramData. It converts that
 * data into drawing entities inside one CAD transaction, then adjusts limits, grid and zoom. For
 * every trade except Lueftungstechnik it also runs ReplaceCrossingPoints. These command-line steps
 * come after the commit, so they act on the entities the conversion produced.
 */
using Talrovel.Common;
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.Schemagenerator;
using Talrovel.Core.Schemagenerator.UniversalPipework.PipeWork;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Cad.Commands.CommandAdapter;
using Talrovel.Studio.Hydraulic.Shared.Layermodel;
using System;
using System.IO;
using System.Linq;

namespace Talrovel.Studio.Schemagenerator.Commands
{
    [CommandRegistration("StartSchemaGenerator", CommandAdapterType = typeof(IstStrangschemaCommandAdapter))]
    internal class StarteSchemageneratorCommand : CadEntityCommand
    {
        /// <summary>
        /// Injected services are stored for the one call to ExecuteNonInteractive; the manufacturer
        /// services are held here but not read in this class.
        /// </summary>
        private readonly IApplicationFolders _applicationFolders;
        private readonly IHerstellerDatenManager _herstellerDatenManager;
        private readonly IHerstellerAuswahlDatenCollection _herstellerAuswahlDatenCollection;
        private readonly IDrawingInfo _drawingInfo;

        public StarteSchemageneratorCommand(
            IApplicationFolders applicationFolders,
            IHerstellerDatenManager herstellerDatenManager,
            IHerstellerAuswahlDatenCollection herstellerAuswahlDatenCollection, IDrawingInfo drawingInfo)
        {
            _applicationFolders = applicationFolders;
            _herstellerDatenManager = herstellerDatenManager;
            _herstellerAuswahlDatenCollection = herstellerAuswahlDatenCollection;
            _drawingInfo = drawingInfo;
            // The command is flagged to run synchronously, so the transaction and follow-up
            // commands complete in order on the calling thread.
            IsExecutedAsync = false;
        }

        public override void ExecuteNonInteractive()
        {
            // A fresh filter is used to count objects already in the drawing; any count above zero
            // blocks generation.
            var filter = CadDocument.Drawing.CreateFilter();
            var cadObjects = CadDocument.Drawing.CadObjects.GetCadObjects(filter);

            if (cadObjects.Any())
            {
                // Before the exception is thrown, each entity in the repository gets an
                // ArrowMarkerEntity attached.
                CadDocument.Drawing.GetEntityRepository().GetEntities().ToList().ForEach(e => e.AddMarkerEntity(new Core.EntityModel.Enities.MarkerEntities.ArrowMarkerEntity()));
                // The message embeds the object count, for example 12 existing objects yields
                // "bereits 12 Zeichnungsobjekte", and asks for a new empty drawing or deleting all
                // objects.
                throw new InvalidUserOperationException($"Der Schemagenerator kann nicht gestartet werden, weil die aktuelle Zeichnung bereits {cadObjects.Count()} Zeichnungsobjekte enthält." +
                            " Bitte fügen Sie dem Projekt eine neues leeres Zeichnungs Dokument hinzu oder löschen Sie alle Zeichnungsobjekte in der aktuellen Zeichnung.", false)
                {
                    Source = "StartSchemaGenerator"
                };
            }

            var bauteilLibraryFolder = Path.Combine(_applicationFolders.ProgramData, @"BauteilLibrary");
            var gewerkId = GewerkLayerManager.Instance.GetGewerId();
            var manufacturer = CadDocument.ObjectRepository.GetObject<DocumentProperties>("", true).Manufacturer;
            // The trade ID is passed as an int to the generator and as a string to DpniPipeData.
            var pipeData = new DpniPipeData(gewerkId.ToString(), SchemageneratorManager.Execute((int)gewerkId, manufacturer, bauteilLibraryFolder));
            // Null data means the generator produced nothing, so the command returns without
            // touching the drawing.
            if (pipeData.Data == null) { return; }

            // The conversion and commit share one transaction; if ConvertPipeDataToDrawing throws,
            // CommitTransaction is not reached.
            using (var transaction = new CadTransaction(CadDocument.Drawing))
            {
                var converter = new EntityDataToPipeDataConverter(CadDocument, _drawingInfo.DrawingType, gewerkId, pipeData);
                converter.ConvertPipeDataToDrawing();
                transaction.CommitTransaction();
            }

            CadDocument.AdjustLimits();

            // grid einstellen
            CadDocument.CommandLine.ExecuteCommand("AdjustGrid " + 0.05);
            CadDocument.CommandLine.ExecuteCommand("_zoome");

            // Überkreuzungspunkte ersetzen
            if (gewerkId != Core.EntityModel.Pipework.GewerkModel.GewerkId.Lueftungstechnik)
            {
                CadDocument.CommandLine.ExecuteCommand("ReplaceCrossingPoints");
            }
        }
    }
}
