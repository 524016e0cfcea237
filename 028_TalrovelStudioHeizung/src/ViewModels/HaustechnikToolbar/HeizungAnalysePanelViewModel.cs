/*
 * Supplies the heating-specific rule repository for the analysis panel. It hands
 * HeizungsAnalyseRuleRepository four delegates instead of values, so every call reads the current
 * state of the calculation controller or the provider factory. The Teilstrecken, options and
 * design result all come from the one injected IBerechnungsController.
 */
using System;
using System.Collections.Generic;

using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Core.Hydraulic.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Heizung.ViewModels.HaustechnikToolbar
{
    public class HeizungAnalysePanelViewModel : AnalysePanelViewModel
    {
        private readonly IBerechnungsController _berechnungsController;
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;

        public HeizungAnalysePanelViewModel(IBerechnungsController berechnungsController, IFactory<ICadAccentuationService> cadAccentuationServiceFactory, IActiveDocumentEventAggregator activeDocumentEventAggregator, ICadDocument cadDocument, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, ILegendenService legendenService) : base(cadAccentuationServiceFactory, activeDocumentEventAggregator, cadDocument, legendenService)
        {
            _berechnungsController = berechnungsController;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
        }

        /// <summary>
        /// A new repository is built on each call. Its method groups are bound to this instance, so
        /// they keep reading the controller this view model was given.
        /// </summary>
        protected override IAnalyseRuleRepository GetAnalyseRuleRepository() => new HeizungsAnalyseRuleRepository(GetTeilstrecken, GetAuslegungsErgebnis, GetOptions, GetRohrfolgeProvider );

        private IEnumerable<Teilstrecke> GetTeilstrecken() => _berechnungsController.GetZuletztErfassteTeilstrecken();

        private IHeizungsAuslegungsErgebnis GetAuslegungsErgebnis()
        {
            // Any status other than Berechnet yields null, so callers must handle a missing design
            // result.
            if (_berechnungsController.AuslegungsStatus != AuslegungsStatus.Berechnet)
                return null;

            // Blocks on the asynchronous call until the result is available. The explicit cast
            // throws InvalidCastException if the result is not a heating result.
            var auslegungsErgebnis = _berechnungsController.GetAuslegungsErgebnisAsync().Result;
            return (IHeizungsAuslegungsErgebnis) auslegungsErgebnis;
        }

        private IImmutableOptions GetOptions() => _berechnungsController.Options;

        /// <summary>
        /// Invokes the factory on each call, so the repository receives whatever instance the
        /// factory yields at that moment.
        /// </summary>
        private IRohrfolgeProvider GetRohrfolgeProvider() => _rohrfolgeProviderFactory();
    }
}
