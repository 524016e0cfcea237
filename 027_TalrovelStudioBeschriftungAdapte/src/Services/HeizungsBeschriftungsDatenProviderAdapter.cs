/*
 * Specialises the shared BeschriftungsDatenProviderAdapter for the Heizung Gewerk. Both services
 * pass to the base unchanged, so only the reported Gewerk differs.
 */
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Beschriftung.Adapter.Services
{
  internal class HeizungsBeschriftungsDatenProviderAdapter : BeschriftungsDatenProviderAdapter
  {
    /// <summary>
    /// Read from the static HeizungsGewerk.Gewerk property on each access instead of being stored
    /// in a field.
    /// </summary>
    public override IGewerk Gewerk => Talrovel.Core.Hydraulic.Heizung.HeizungsGewerk.Gewerk;

    public HeizungsBeschriftungsDatenProviderAdapter(IBeschriftungsDatenProvider beschriftungsDatenProviderNeu,
      IBeschriftbareObjekteRepository beschriftbareObjekteRepository)
      : base(beschriftungsDatenProviderNeu, beschriftbareObjekteRepository)
    {
    }
  }
}
