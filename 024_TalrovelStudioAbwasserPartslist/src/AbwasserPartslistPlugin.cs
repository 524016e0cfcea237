/*
 * Wires the Abwasser parts-list services into Unity containers for DWG documents. Global services
 * come from the bootstrapper singleton after the base registrations. Per document, if an Abwasser
 * gewerk container exists, two IGewerkStücklistenGenerator implementations are registered in it
 * under different names: a generator and a completion service. Each gets a delegate that reads
 * options from the container only when it is invoked, not at registration time.
 */
using Talrovel.Common.Services.Reporting;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Partslist.Generator;
using Talrovel.Core.Partslist.Generator.Abwasser;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist;
using Microsoft.Practices.Unity;
using System;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Produktfolgen.Contracts;
using Talrovel.Core.Hydraulic.Model;

namespace Talrovel.Studio.Abwasser.Partslist
{
    public class AbwasserPartslistPlugin : TalrovelPlugin
    {
        #region Ctor
        public AbwasserPartslistPlugin() : base("AbwasserPartslistPlugin", "Abwasser-Stücklisten-Plugin")
        {
            // Limits this plugin to documents with the DWG extensions.
            this.SupportedFileExtensions = DwgDocumentFileExtensions;
        }
        #endregion

        #region Public Methods
        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            PartsListBootStrapperService.Singleton.InitGlobalServices(unityContainer);
        }

        public override void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(documentObject, unityContainer, documentExtension);
            var document = (IDocument)documentObject;

            // Local function passed as a delegate, so it runs only when the completion service
            // invokes it. The Trinkwasser product data may be null when the document has no
            // Trinkwasser container. The material options supply the flag for Vorwandelemente and
            // Armaturen.
            PartslistCompletionDependencies CreateDependencies()
            {
                var materialProductData = document.TryGetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IProductData>();
                var haustechnikProductData = document.TryGetGewerkContainer(TrinkwasserGewerk.Gewerk)?.Resolve<IProductData>();
                var optionenModel = (OptionenModel)document.TryGetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IAktiveProduktfolgenRepository>();
                var optionen = optionenModel.LoadObject<MaterialOptionen>(); 
                return new PartslistCompletionDependencies(materialProductData, haustechnikProductData, optionen.MassenermittlungVorwandelementeUndArmaturen);
            }

            var gewerkUnityContainer = document.TryGetGewerkContainer(AbwasserGewerk.Gewerk);
            // Documents without an Abwasser gewerk container get no Abwasser parts-list
            // registrations.
            if (gewerkUnityContainer != null)
            {
                // Registrations are named with the type's full name, so both implementations can
                // coexist under the same interface. The Func<bool> is evaluated on each call, so
                // the generator sees the current option value rather than a value captured here.
                gewerkUnityContainer.RegisterType<IGewerkStücklistenGenerator, AbwasserGewerkStücklistenGenerator>(typeof(AbwasserGewerkStücklistenGenerator).ToString(),
                    new InjectionConstructor(
                        new ResolvedParameter<Func<IRohrfolgeProvider>>(), 
                        new ResolvedParameter<IUnfilteredProductData>(),
                        new ResolvedParameter<Func<Common.Data.IDefaultValueProvider>>(),
                        new Func<bool>(()=> GetIsMaterialauszugMitÜbermessenenLängen(gewerkUnityContainer))));

                // This registration is named after the base GewerkStücklistenCompletionService
                // type, not the Abwasser subclass being registered.
                gewerkUnityContainer.RegisterType<IGewerkStücklistenGenerator, AbwasserGewerkStücklistenCompletionService>(typeof(GewerkStücklistenCompletionService).ToString(),
                    new InjectionConstructor(
                        new ResolvedParameter<IUnfilteredProductData>(),
                        new ResolvedParameter<IMaterialRepository>(),
                        new ResolvedParameter<IBauteilFactory>(),
                        (Func<PartslistCompletionDependencies>)CreateDependencies));
                // Register your services in the specific gewerk unity container.
                PartsListBootStrapperService.Singleton.RegisterGewerkServices(gewerkUnityContainer);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Resolves the options controller on every call, so each read reflects the container's
        /// current state.
        /// </summary>
        private bool GetIsMaterialauszugMitÜbermessenenLängen(IUnityContainer gewerkUnityContainer)
        {
            var optionenController = gewerkUnityContainer.Resolve<IAbwasserAuslegungsOptionenController>();
            var isMaterialauszugMitÜbermessenenLängen = optionenController.BauteilEigenschaftenOptionen.MaterialauszugMitÜbermessenenLängen;
            return isMaterialauszugMitÜbermessenenLängen;
        }
        #endregion
    }
}
