/*
 * Loads a drainage pipe network file and dimensions it. The public LoadNetwork keeps the
 * trade-specific container produced by the base load in _gewerkContainer, and
 * DimensioniereNetzwerk resolves everything from that field. LoadNetwork must therefore be called
 * first. The RegisterDocumentServices override adds drainage registrations after the base ones.
 * Dimensioning builds the kernel and options controller, computes a section model and then the
 * design result from it.
 */
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Kernel;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Rohrfolgen;
using Talrovel.Core.Hydraulic.Abwasser.Services.Auslegung.RegenwasserBerechnung;
using Talrovel.Core.Hydraulic.Abwasser.Services.Validation.ErgebnisValidierung.MaximaleGeodätischeHöhe;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Products;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Hydraulic.ConsolenTools.Services
{
  public class AbwasserLadenUndBerechnungsService : LadenUndBerechnungsService
  {
    /// <summary>
    /// Null until LoadNetwork runs; each load replaces it, so dimensioning uses the most recently
    /// loaded file's container.
    /// </summary>
    private IUnityContainer _gewerkContainer;

    protected override IGewerk Gewerk => AbwasserGewerk.Gewerk;

    public AbwasserLadenUndBerechnungsService(IUnityContainer unityContainer) : base(unityContainer)
    {
    }

    public void LoadNetwork(string fileName, out IMutablePipeNetwork mutablePipeNetwork, out IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale)
    {
      LoadNetwork(fileName, out mutablePipeNetwork, out importierteTeilstreckenMerkmale, out _gewerkContainer);
    }

    /// <summary>
    /// plz reaches the options only through the ProjektPostLeitZahlGetter lambda in
    /// CreateOptionenController; the caller may override the default.
    /// </summary>
    public IAbwasserAuslegungsErgebnis DimensioniereNetzwerk(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, string plz = "48165")
    {

      var applicationFolders = _gewerkContainer.Resolve<IApplicationFolders>();

      // Built directly rather than resolved. The maximum geodetic height service is given the
      // ProgramData path from the folders registered in the container.
      var abwRechenkern = new AbwasserRechenkern(
        _gewerkContainer.Resolve<IComponentRepository>(),
        _gewerkContainer.Resolve<IProductData>(),
        _gewerkContainer.Resolve<IProductServices>(),
        new MaximaleGeodätischeHöheErmittlungsService(applicationFolders.ProgramData
          )
        );
      
      var optionenCtrl = CreateOptionenController(_gewerkContainer, plz);
        
      // The section model must exist first, because BerechneAuslegungsErgebnis takes it as input
      // along with the calculation options.
      var teilstreckenModell = abwRechenkern.BerechneTeilstreckenModell(
        network,
        importierteTeilstreckenMerkmale,
        optionenCtrl.CapturingOptions);

      return abwRechenkern.BerechneAuslegungsErgebnis(teilstreckenModell, optionenCtrl.BerechnungOptions);
    }

    private AbwasserAuslegungsOptionenController CreateOptionenController(IUnityContainer unityContainer, string plz)
    {

      return new AbwasserAuslegungsOptionenController(
        unityContainer.Resolve<Func<AbwasserOptionen>>(),
        unityContainer.Resolve<Func<IRohrfolgeProvider>>(),
        unityContainer.Resolve<Func<IRohrConfigurationRepository>>(),
        new ProjektPostLeitZahlGetter(() => plz),
        unityContainer.Resolve<RegenwasserSpendenErmittlungsService>());
    }

    protected override void RegisterDocumentServices(IUnityContainer gewerkContainer)
    {
      // The base registrations run first, so any mappings below for the same types replace them.
      base.RegisterDocumentServices(gewerkContainer);
      gewerkContainer.RegisterType<IRohrfolgeProvider, AbwasserRohrfolgeProvider>(new TransientLifetimeManager());

      gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(new AbwasserTeilstreckenTypToBauteilIdMapper());

      gewerkContainer.RegisterType<IAbwasserAuslegungsOptionenController, AbwasserAuslegungsOptionenController>(new ContainerControlledLifetimeManager());
    }
  }
}
