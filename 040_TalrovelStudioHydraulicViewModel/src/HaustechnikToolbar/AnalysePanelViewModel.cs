/*
 * Serves as the base for the Analysieren toolbar panel. It lazily builds an analysis view model
 * from a rule repository that the subclass supplies, and turns that view model's accentuation
 * requests into CAD highlights. When Accentuate is raised, the panel first highlights the affected
 * components. If an analysis legend already exists, it then runs the selected rule again and
 * rewrites that legend with one colored bullet per result item. The constructor fills in the panel
 * metadata and links the panel to the Analysieren perspective through its Id.
 */
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Common.Graphics;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.UI.Common.Events;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Analyse;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Drawing = System.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Media = System.Windows.Media;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public abstract class AnalysePanelViewModel : GewerkPanelViewModel, INotifyPropertyChanged
    {
        private readonly IFactory<ICadAccentuationService> _cadAccentuationServiceFactory;
        private readonly ICadDocument _cadDocument;
        private readonly ILegendenService _legendenService;

        private AnalyseViewModel _analyseViewModel;

        protected AnalysePanelViewModel(IFactory<ICadAccentuationService> cadAccentuationServiceFactory, IActiveDocumentEventAggregator activeDocumentEventAggregator, ICadDocument cadDocument, ILegendenService legendenService)
        {
            _cadAccentuationServiceFactory = cadAccentuationServiceFactory;
            _cadDocument = cadDocument;
            _legendenService = legendenService;

            Id = "AnalysierenPanel";
            PerspektiveId =AnalysierenPerspective.Id;
            Name = "Analysieren";
            Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/analysieren_24.png");
            InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/analysieren_inaktiv_24.png");
            activeDocumentEventAggregator.Subscribe<PerspectiveChangedEvent>(OnPerspectiveChanged, cadDocument.EngineDocument);
        }
        /// <summary>
        /// The view model is created on first access, and only then is the Accentuate handler
        /// attached, so no highlighting reaches the CAD before something reads this property.
        /// </summary>
        public AnalyseViewModel AnalyseViewModel => _analyseViewModel ?? (_analyseViewModel = CreateAnalyseViewModel());

        protected abstract IAnalyseRuleRepository GetAnalyseRuleRepository();

        private AnalyseViewModel CreateAnalyseViewModel()
        {
            var result = new AnalyseViewModel(GetAnalyseRuleRepository());
            result.Accentuate += AnalyseViewModel_Accentuate;
            return result;
        }
        private void AnalyseViewModel_Accentuate(AccentuationEventArgs e)
        {
            Accentuate(e.ComponentAccentuations);

            // The legend is only refreshed here, never created: without an existing analysis
            // legend, only the highlighting happens.
            if (_legendenService.LegendeExists<AnalyseLegendeEntity>())
            {
                // The legend update runs in a section that ignores CAD document modifications,
                // with its second argument set to true; the "as" cast yields null when the
                // document is not a CadDocument.
                using (new IgnoreCadDocumentModificationsSection(_cadDocument as CadDocument, true))
                {
                    // The selected rule is executed again to get its result items, independently
                    // of the accentuations that arrived with the event.
                    var analyseErgebnisse = AnalyseViewModel.SelectedRule.Execute();
                    // Only an AnalyseErgebnisItem array is used, and any other Items type leaves
                    // the legend untouched. Every item needs a color, because Color.Value throws
                    // on null.
                    if(analyseErgebnisse.Items is AnalyseErgebnisItem[] analyseItems)
                    {
                        var legendItems = analyseItems.Select(analyseErgebnisItem => new LegendeMitBulletItem
                        {
                            Text = analyseErgebnisItem.Name,
                            Color = new CadColor(analyseErgebnisItem.Color.Value)
                        })
                        .ToList();

                        // The legend is titled with the selected rule's name and placed on the CAD
                        // layer of the logical layer "Analyse".
                        _legendenService.AktualisiereLegende<AnalyseLegendeEntity>(AnalyseViewModel.SelectedRule.Name, legendItems, LogicalLayers.Instance["Analyse"].CadLayerID);
                    }
                }
            }
        }
        public Action ExecuteSelectedRule { get; set; }

        private void OnPerspectiveChanged(PerspectiveChangedEvent perspectiveChangedEvent)
        {
        }

        public void Accentuate(IReadOnlyDictionary<string, Drawing.Color?> accentuations)
        {
            var cadAccentuationService = _cadAccentuationServiceFactory.Create();
            // Earlier highlights are removed first, waiting for the redraw, so only the components
            // of this call remain highlighted.
            cadAccentuationService.ClearAccentuations(waitForRedraw: true);

            // Converts each System.Drawing color to a WPF color channel by channel, keeping alpha,
            // so ARGB (255, 200, 0, 0) stays (255, 200, 0, 0). The Select is deferred and runs
            // when the service enumerates it; a null color then throws InvalidOperationException.
            var convertedAccentuations = accentuations.Select(a => new KeyValuePair<string, Media.Color>(a.Key, Media.Color.FromArgb(a.Value.Value.A, a.Value.Value.R, a.Value.Value.G, a.Value.Value.B)));
            cadAccentuationService.Accentuate(convertedAccentuations, SelectionThickness.BreiterAls50Prozent);
            // A single redraw is requested after all highlights have been set.
            cadAccentuationService.RequestRedraw();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
