/*
 * Exposes the product information source by reading it from the engine settings held in the
 * injected configuration data repository.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Material.Contracts;
using Talrovel.Studio.Engine.Settings;

namespace Talrovel.Studio.Hydraulic.Shared
{
   public class StudioProductInformationSourceReposiotry : IProductInformationSourceRepository
   {
      private readonly IConfigurationDataRepository _configurationDataRepository;

      public StudioProductInformationSourceReposiotry(IConfigurationDataRepository configurationDataRepository)
      {
         _configurationDataRepository = configurationDataRepository;
      }

      /// <summary>
      /// Calls GetObject on each access and keeps no copy of the settings in this class.
      /// </summary>
      public ProductInformationSource ProductInformationSource => _configurationDataRepository.GetObject<EngineSettings>().ProductInformationSource;
   }
}
