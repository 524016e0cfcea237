/*
 * Builds the analysis panel view model by handing a rule repository a set of delegates that read
 * the calculation controller's current state. The constructor forwards the CAD accentuation,
 * document, event and legend services to the base and keeps the rest. GetAnalyseRuleRepository
 * then wires them in, so the repository obtains Teilstrecken, the design result, options and a
 * Rohrfolge provider on demand rather than from a snapshot taken when it is created.
 */
using System;
using System.Collections.Generic;
using Talrovel.Common.Data;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.Hydraulic.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.NetzwerkAnalyse;
using Talrovel.Core.Products;
using Talrovel.Core.Produktdaten.Services.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Beschriftung.Shared.Services.Contracts;

namespace Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar
{
    public class TrinkwasserAnalysePanelViewModel : AnalysePanelViewModel
    {
        /// <summary>
        /// Source of the last captured Teilstrecken, the design status, the design result and the
        /// options read by the delegates below.
        /// </summary>
        private readonly IBerechnungsController _berechnungsController;
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;
        private readonly IAusstoßzeitErmittlungsService _ausstoßzeitErmittlungsService;
        private readonly IGefiltertesPickerDataRepository _pickerDataRepository;
        private readonly Func<IDefaultValueProvider> _defaultValueProviderFactory;
        private readonly IProductData _productData;
        private readonly INormVolumenstromRepository _normVolumenstromRepository;

        public TrinkwasserAnalysePanelViewModel(IBerechnungsController berechnungsController,
            IFactory<ICadAccentuationService> cadAccentuationServiceFactory,
            IActiveDocumentEventAggregator activeDocumentEventAggregator,
            ICadDocument cadDocument,
            Func<IRohrfolgeProvider> rohrfolgeProviderFactory,
            IAusstoßzeitErmittlungsService ausstoßzeitErmittlungsService,
            IGefiltertesPickerDataRepository pickerDataRepository,
            Func<IDefaultValueProvider> defaultValueProviderFactory,
            IProductData productData,
            INormVolumenstromRepository normVolumenstromRepository,
            ILegendenService legendenService)
            : base(cadAccentuationServiceFactory,
                activeDocumentEventAggregator,
                cadDocument,
                legendenService)
        {
            _berechnungsController = berechnungsController;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
            _ausstoßzeitErmittlungsService = ausstoßzeitErmittlungsService;
            _pickerDataRepository = pickerDataRepository;
            _defaultValueProviderFactory = defaultValueProviderFactory;
            _productData = productData;
            _normVolumenstromRepository = normVolumenstromRepository;
        }
        protected override IAnalyseRuleRepository GetAnalyseRuleRepository()
        {
            // Method groups and lambdas are passed instead of values, so the repository reads the
            // controller, factory and services each time it calls them. The picker repository and
            // product data are wrapped in lambdas that return the stored instances.
            return new TrinkwasserAnalyseRuleRepository(GetTeilstrecken,
                GetAuslegungsErgebnis,
                GetOptions,
                GetRohrfolgeProvider,
                _ausstoßzeitErmittlungsService,
                () => _pickerDataRepository,
                _defaultValueProviderFactory,
                () => _productData,
                _normVolumenstromRepository);
        }

        private IEnumerable<Teilstrecke> GetTeilstrecken() => _berechnungsController.GetZuletztErfassteTeilstrecken();
        
        /// <summary>
        /// Returns null unless the controller reports AuslegungsStatus.Berechnet, so callers must
        /// handle a missing result before any design has been computed.
        /// </summary>
        private IAuslegungsErgebnis GetAuslegungsErgebnis()
        {
            if (_berechnungsController.AuslegungsStatus != AuslegungsStatus.Berechnet)
            {
                return null;
            }

            // Reading Result blocks the calling thread until the asynchronous result is available.
            return _berechnungsController.GetAuslegungsErgebnisAsync().Result;
        }
        
        private IImmutableOptions GetOptions() => _berechnungsController.Options;

        /// <summary>
        /// Invokes the factory on every call, so each caller gets whatever the factory produces at
        /// that moment rather than one cached provider.
        /// </summary>
        private IRohrfolgeProvider GetRohrfolgeProvider() => _rohrfolgeProviderFactory();
    }
}
