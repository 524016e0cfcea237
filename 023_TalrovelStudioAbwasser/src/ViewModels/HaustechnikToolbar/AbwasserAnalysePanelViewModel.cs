/*
 * Wastewater analysis panel that builds its rule repository from data read on demand from the
 * calculation controller. GetAnalyseRuleRepository passes four method groups instead of values, so
 * sections, results, options and the pipe-sequence provider are read each time the repository
 * calls them. Results are offered only while the controller reports a finished calculation.
 */
using System;
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Abwasser.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Abwasser.ViewModels.HaustechnikToolbar
{
    public class AbwasserAnalysePanelViewModel : AnalysePanelViewModel
    {
        private readonly IBerechnungsController _berechnungsController;
        private readonly Func<IRohrfolgeProvider> _rohrfolgeProviderFactory;

        public AbwasserAnalysePanelViewModel(
            IBerechnungsController berechnungsController,
            IFactory<ICadAccentuationService> cadAccentuationServiceFactory,
            IActiveDocumentEventAggregator activeDocumentEventAggregator,
            ICadDocument cadDocument,
            Func<IRohrfolgeProvider> rohrfolgeProviderFactory,
            ILegendenService legendenService)
            : base(cadAccentuationServiceFactory, activeDocumentEventAggregator, cadDocument, legendenService)
        {
            _berechnungsController = berechnungsController;
            _rohrfolgeProviderFactory = rohrfolgeProviderFactory;
        }

        protected override IAnalyseRuleRepository GetAnalyseRuleRepository()
        {
            // Passing delegates lets the repository see later changes to sections, status or
            // options without being rebuilt.
            return new AbwasserAnalyseRuleRepository(GetTeilstrecken, GetAuslegungsErgebnis, GetOptions, GetRohrfolgeProvider);
        }

        private IEnumerable<Teilstrecke> GetTeilstrecken()
        {
            return _berechnungsController.GetZuletztErfassteTeilstrecken();
        }

        /// <summary>
        /// Returns null unless the status is Berechnet, so the rules see no outdated result after
        /// the status has been reset.
        /// </summary>
        private IAuslegungsErgebnis GetAuslegungsErgebnis()
        {
            if (_berechnungsController.AuslegungsStatus != AuslegungsStatus.Berechnet)
            {
                return null;
            }
            // Result blocks the calling thread until the task finishes; a failure surfaces as an
            // AggregateException.
            return _berechnungsController.GetAuslegungsErgebnisAsync().Result;
        }

        private IImmutableOptions GetOptions()
        {
            return _berechnungsController.Options;
        }

        /// <summary>
        /// Calls the factory on each request instead of caching a provider.
        /// </summary>
        private IRohrfolgeProvider GetRohrfolgeProvider()
        {
            return _rohrfolgeProviderFactory();
        }
    }
}
