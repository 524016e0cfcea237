/*
 * Specialises the shared BeschriftungsDatenProviderAdapter for the Trinkwasser Gewerk. Both
 * services pass to the base unchanged, so only the reported Gewerk differs.
 */
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;

namespace Talrovel.Studio.Beschriftung.Adapter.Services
{
  internal class TrinkwasserBeschriftungsDatenProviderAdapter : BeschriftungsDatenProviderAdapter
  {
    /// <summary>
    /// Found through the Trinkwasser.Contracts using directive, unlike the sibling adapters' fully
    /// qualified names. It is read on each access.
    /// </summary>
    public override IGewerk Gewerk => TrinkwasserGewerk.Gewerk;

    public TrinkwasserBeschriftungsDatenProviderAdapter(IBeschriftungsDatenProvider beschriftungsDatenProviderNeu,
      IBeschriftbareObjekteRepository beschriftbareObjekteRepository)
      : base(beschriftungsDatenProviderNeu, beschriftbareObjekteRepository)
    {
    }
  }
}
