/*
 * Loads a heating pipe network file and dimensions it. LoadNetwork stores the trade container from
 * the base load, which DimensioniereNetzwerk needs, so LoadNetwork must run first. The kernel and
 * options controller are resolved from that container, which the RegisterDocumentServices override
 * extends with heating registrations. The section model is computed first and then fed into the
 * design result.
 */
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Kernel;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Heizung.Rohrfolgen;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using Talrovel.Core.Products;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;

namespace Talrovel.Hydraulic.ConsolenTools.Services
{
  public class HeizungsLadenUndBerechnungsService : LadenUndBerechnungsService
  {
    /// <summary>
    /// Set by LoadNetwork and replaced by each later load; it stays null before the first one.
    /// </summary>
    private IUnityContainer _gewerkContainer;

    protected override IGewerk Gewerk => HeizungsGewerk.Gewerk;

    public HeizungsLadenUndBerechnungsService(IUnityContainer unityContainer) : base(unityContainer)
    {
    }

    public void LoadNetwork(string fileName, out IMutablePipeNetwork mutablePipeNetwork, out IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale)
    {
      LoadNetwork(fileName, out mutablePipeNetwork, out importierteTeilstreckenMerkmale, out _gewerkContainer);
    }

    public IHeizungsAuslegungsErgebnis DimensioniereNetzwerk(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale)
    {

      // The kernel is resolved from the container, so its constructor dependencies come from the
      // registrations in this trade container.
      var rechenKern = _gewerkContainer.Resolve<HeizungsRechenkern>();
      // Resolved by its concrete type, so the container builds it from its constructor
      // dependencies.
      var optionenCtrl = _gewerkContainer.Resolve<HeizungsAuslegungsOptionenController>();
      var teilstreckenModell = rechenKern.BerechneTeilstreckenModell(network, importierteTeilstreckenMerkmale, optionenCtrl.CapturingOptions);
      // The section model from the previous step is the input, so the order of these calls is
      // fixed.
      return rechenKern.BerechneAuslegungsErgebnis(teilstreckenModell, optionenCtrl.BerechnungOptions);
    }

    protected override void RegisterDocumentServices(IUnityContainer gewerkContainer)
    {
      base.RegisterDocumentServices(gewerkContainer);
      // Transient, so every resolution of IRohrfolgeProvider in this container gets a new heating
      // provider.
      gewerkContainer.RegisterType<IRohrfolgeProvider, HeizungsRohrfolgeProvider>(new TransientLifetimeManager());

      gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(new HeizungsTeilstreckenTypToBauteilIdMapper());

      // One controller per trade container when resolved through the interface.
      gewerkContainer.RegisterType<IHeizungsAuslegungsOptionenController, HeizungsAuslegungsOptionenController>(new ContainerControlledLifetimeManager());
    }
  }
}
