/*
 * Runs the enabled capture rules over a pipe network for one trade and active logical layer,
 * recording messages in a freshly cleared message collection. Execute wraps the run in a logging
 * block and a section with all layers unlocked, then checks for fatal messages. ExcecuteRules lets
 * fatal and user-operation exceptions escape at once. It collects any other rule failure, removes
 * unused nodes and reports the collected failures together as one non-fatal exception.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Messages;
using Talrovel.Studio.CadApi.DocumentHandling;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Talrovel.Studio.Hydraulic.Erfassung.Services
{
  using Talrovel.Core.EntityModel.Pipework.Layermodel;
  using Talrovel.Common.Exceptions;

  public class RohrnetzErfassungsService : HydraulicService<IRohrnetzErfassungsRegel>, IRohrnetzErfassungsService
  {
    public RohrnetzErfassungsService(IRohrnetzErfassungsRegel[] regeln, ICadDocument cadDocument, IMessageCollection messageCollection)
        : base(regeln, messageCollection)
    {
      _cadDocument = cadDocument;
    }

    #region IRohrnetzErfassungsService Members

    private readonly ICadDocument _cadDocument;

    /// <summary>
    /// Erfassungsregeln für Datenergänzung, Kontrolle
    /// Networkparameter kompletierung
    /// Das Übergebene Netzwerk wird bearbeitet
    /// </summary>
    public void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer)
    {
      // Cleared first so the fatal-error check at the end sees only messages from this run.
      MessageCollection.Clear();
      using (MessageCollection.CreateLoggingBlock(GetType().Name, false))
      {
        // The unlock section spans the rules and the fatal check and is disposed even when an
        // exception leaves the block.
        using ( new AllLayersUnlockedSection( _cadDocument ) )
        {

          try
          {
            ExcecuteRules(targetNetwork, gewerk, activeLayer);

          }
          catch (TalrovelException e)
          {
            // Only TalrovelException is handled here; any other exception skips the fatal check.
            HandleException(e);
          }
          // Reached only when no exception escaped; messages recorded by the rules or during
          // handling are checked here.
          AbortIfServiceCreatedAnyFatalErrorMessage();
        }
      }
    }

    /// <summary>
    /// Explicit implementation exposing the base class's Rules through the interface.
    /// </summary>
    IEnumerable<IRohrnetzErfassungsRegel> IRohrnetzErfassungsService.Rules
    {
      get { return Rules; }
    }

    #endregion IRohrnetzErfassungsService Members

    private void ExcecuteRules(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer)
    {
      List<Exception> exceptions = new List<Exception>();

      // A rule failing with an ordinary exception does not stop the rules after it.
      foreach (var regel in EnabledRules)
      {
        try
        {
          regel.Execute(targetNetwork, gewerk, activeLayer);
        }
        catch (FatalServiceException)
        {
          throw;
        }
        catch (InvalidUserOperationException)
        {
          throw;
        }
        catch (Exception e)
        {
          exceptions.Add(e);
        }
      }

      // Skipped when a fatal or user-operation exception ends the loop early.
      targetNetwork.DeleteUnusedNodes();

      // Example: two failing rules give one NonFatalServiceException whose text gets "2" and which
      // carries both exceptions.
      if (exceptions.Any())
        throw new NonFatalServiceException(DitaText.MoeglicheProblemBeiErfassungDerZeichnung(exceptions.Count.ToString()), exceptions);
    }
  }
}
