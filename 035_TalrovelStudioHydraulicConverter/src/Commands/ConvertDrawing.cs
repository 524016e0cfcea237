/*
 * Runs the drawing conversions as a hidden command: for each gewerk it resolves that gewerk's
 * registered converters and runs each one whose CanConvert returns true, then does the same with
 * the document-wide converters from the drawing's container. All gewerk passes finish before any
 * document-wide converter runs. An AbortDocumentOpenException from any converter becomes a
 * user-facing error saying the drawing's data could not be fully imported.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Commands;
using Microsoft.Practices.Unity;
using Talrovel.Common.Exceptions;
using Talrovel.Studio.Engine.DocumentModel.Exceptions;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;

namespace Talrovel.Studio.Hydraulic.Converter.Commands
{
    [CommandRegistration("ConvertDrawing", Hidden = true)]
    internal class ConvertDrawing : CadEntityCommand
    {
        public override void ExecuteNonInteractive()
        {
            try
            {
                var drawing = this.CadDocument.EngineDocument;
                // Provide conversions for gewerks
                foreach (Gewerk gewerk in Gewerk.Gewerke)
                {
                    // Converters come from the gewerk's own container, so each gewerk can register
                    // a different set, and an empty set just skips it.
                    foreach(IHydraulicConverter converter in drawing.GetGewerkContainer(gewerk).Resolve<IHydraulicConverter[]>())
                    {
                        if (converter.CanConvert(drawing, gewerk))
                        {
                            converter.Execute(drawing, gewerk);
                        }
                    }
                }
          

                // Document-wide converters see the drawing after every gewerk conversion has been
                // applied.
                foreach (IHydraulicDocumentConverter converter in drawing.UnityContainer.Resolve<IHydraulicDocumentConverter[]>())
                {
                    if (converter.CanConvert(drawing))
                    {
                        converter.Execute(drawing);
                    }
                }
            }
            catch (AbortDocumentOpenException)
            {
                throw new InvalidUserOperationException("Die Daten der Zeichnung konnten leider nicht vollständig importiert werden.", false);
            }
        }
    }
}
