/*
 * Applies the shared loading to drinking water and then sizes the loaded network. The public
 * LoadNetwork stores the trade container in a field, and DimensioniereNetzwerk resolves the
 * calculation kernel and options controller from that field. LoadNetwork must therefore run before
 * DimensioniereNetzwerk.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.Trinkwasser.Kernel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Rohrfolgen;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PipeNetwork.Model;
using Microsoft.Practices.Unity;

namespace Talrovel.Hydraulic.ConsolenTools.Services
{
    public class TrinkwasserLadenUndBerechnungsService : LadenUndBerechnungsService
    {
        /// <summary>
        /// Null until LoadNetwork runs, and replaced each time it runs again.
        /// </summary>
        private IUnityContainer _gewerkContainer;

        protected override IGewerk Gewerk => TrinkwasserGewerk.Gewerk;

        public TrinkwasserLadenUndBerechnungsService(IUnityContainer unityContainer) : base(unityContainer)
        {
        }

        public void LoadNetwork(string fileName,
            out IMutablePipeNetwork mutablePipeNetwork,
            out IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale)
        {
            // Passes through to the base overload and keeps the container it creates for the later
            // calculation.
            LoadNetwork(fileName, out mutablePipeNetwork, out importierteTeilstreckenMerkmale, out _gewerkContainer);
        }

        /// <summary>
        /// Builds the section model from the network, the imported properties and the material and
        /// prefix options, then computes the sizing with the calculation options.
        /// </summary>
        public ITrinkwasserAuslegungsErgebnis DimensioniereNetzwerk(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale)
        {
            var rechenkern = _gewerkContainer.Resolve<TrinkwasserRechenkern>();
            var apiController = _gewerkContainer.Resolve<TrinkwasserAuslegungsOptionenController>();
            var teilstreckenModell = rechenkern.BerechneTeilstreckenModell(network, importierteTeilstreckenMerkmale,
                new TrinkwasserErfassungOptions(
                    apiController.MaterialOptionen.UnterdrückungVonEinzelanschlussLeitungenWennKleinerAls,
                    apiController.BauteilPrefixRepository));
            var auslegungsErgebnis = rechenkern.BerechneAuslegungsErgebnis(teilstreckenModell, apiController.BerechnungOptions);

            // If the kernel returns another result type, this cast throws an InvalidCastException.
            return (ITrinkwasserAuslegungsErgebnis) auslegungsErgebnis;
        }
        
        protected override void RegisterDocumentServices(IUnityContainer gewerkContainer)
        {
            // The base registrations run first, and drinking-water services are added after them.
            base.RegisterDocumentServices(gewerkContainer);
            gewerkContainer.RegisterType<IRohrfolgeProvider, TrinkwasserRohrfolgeProvider>(new TransientLifetimeManager());
            gewerkContainer.RegisterInstance<ITeilstreckenTypToBauteilIdMapper>(new TrinkwasserTeilstreckenTypToBauteilIdMapper());
            // Single instance for each trade container.
            gewerkContainer.RegisterType<ITrinkwasserAuslegungsOptionenController, TrinkwasserAuslegungsOptionenController>(new ContainerControlledLifetimeManager());
        }
    }
}
