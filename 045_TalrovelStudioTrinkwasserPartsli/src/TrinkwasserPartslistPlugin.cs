/*
 * Wires drawing-water parts-list generation into the Unity containers for DWG documents. Global
 * setup goes to the shared bootstrapper singleton. For each document, two named parts-list
 * generators are registered in the Trinkwasser trade container, which is then handed to the same
 * bootstrapper. The completion generator gets a factory that supplies price providers and options
 * only when it is invoked.
 */
using System;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Partslist.Generator;
using Talrovel.Core.Partslist.Generator.Trinkwasser;
using Talrovel.Core.Produktfolgen.Contracts;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist;
using Talrovel.Core.Hydraulic.Model;

namespace Talrovel.Studio.Trinkwasser.Partslist
{
    public class TrinkwasserPartslistPlugin : TalrovelPlugin
    {
        public TrinkwasserPartslistPlugin()
            : base(nameof(TrinkwasserPartslistPlugin), "Trinkwasser-Stücklisten-Plugin")
        {
            // The plugin is offered only for DWG document extensions.
            SupportedFileExtensions = DwgDocumentFileExtensions;
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            PartsListBootStrapperService.Singleton.InitGlobalServices(unityContainer: unityContainer);
        }

        public override void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(documentObject, unityContainer, documentExtension);
            var document = (Engine.DocumentModel.IDocument)documentObject;
            // Nothing is resolved here. The containers and options are read each time the factory
            // runs, so they reflect the document's state at that moment rather than at
            // registration.
            Func<PartslistCompletionDependencies> getDependencies = () =>
            {
                var wasserPreisProvider = document.TryGetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IProductData>();
                var abwasserPreisProvider = document.TryGetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IProductData>();
                var aktiveProduktfolgenRepository = (OptionenModel)document.TryGetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IAktiveProduktfolgenRepository>();
                // Only the quantity-takeoff setting for sanitary fixtures is taken from the loaded
                // material options.
                var massenermittlung = aktiveProduktfolgenRepository.LoadObject<MaterialOptionen>().MassenermittlungSanitäreEinrichtungsgegenstände;
                return new PartslistCompletionDependencies(wasserPreisProvider, abwasserPreisProvider, massenermittlung);
            };

            var container = document.TryGetGewerkContainer(TrinkwasserGewerk.Gewerk);
            // Documents without a Trinkwasser trade container get no parts-list registrations.
            if (container != null)
            {
                // Named registrations let several implementations of the same interface coexist in
                // one container.
                container.RegisterType<IGewerkStücklistenGenerator, TrinkwasserGewerkStücklistenGenerator>(typeof(TrinkwasserGewerkStücklistenGenerator).ToString());
                // This is keyed by the type name of GewerkStücklistenCompletionService. Its first
                // three constructor arguments come from the container, and the fourth is the
                // dependency factory.
                container.RegisterType<IGewerkStücklistenGenerator, TrinkwasserGewerkStücklistenCompletionService>(typeof(GewerkStücklistenCompletionService).ToString(), new InjectionConstructor(new ResolvedParameter<IUnfilteredProductData>(), new ResolvedParameter<IMaterialRepository>(), new ResolvedParameter<IBauteilFactory>(), getDependencies)
                    );
                PartsListBootStrapperService.Singleton.RegisterGewerkServices(container);
            }
        }
    }
}
