/*
 * Shows the article behind the current result selection in the three calculation perspectives and
 * exposes it as SelectedArtikel for binding. Two event subscriptions feed UpdateSelectedBauteile
 * and UpdateSelectedTeilstrecken. Both do nothing while the view is hidden or no result selection
 * exists, and both end in RefreshViewer, which converts a Datanorm link to an article link on the
 * UI dispatcher. The first selected segment is kept in _selectedTeilstrecke, so a component update
 * that holds only pipes, or no components at all, shows that segment's pipe article. When the view
 * becomes visible it re-reads both selections, segments first, so the component pass sees the
 * current segment.
 */
using Talrovel.Common.UiServices.ViewModel;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Material.Extensions;
using Talrovel.Material.Articles.Contract.Model;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;
using System;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{



    /// <summary>
    /// Interaction logic for Datanormtoolview.xaml
    /// </summary>
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective", AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective", AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class DatanormToolView : ToolView
    {
        private TeilstreckeErgebnisViewModel _selectedTeilstrecke;
        private ArticleLink _selectedArtikel;
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        public IManufacturerRepository ManufacturerRepository { get; }
        public IMaterialRepository MaterialRepository { get; }
        private readonly IProductInformationSourceRepository _productInformationSourceRepository;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        #region Properties

        public ArticleLink SelectedArtikel
        {
            get { return _selectedArtikel; }
            set
            {
                // Notification is raised only when the value differs by !=, so setting the same
                // link again does not update bindings.
                if (_selectedArtikel != value)
                {
                    _selectedArtikel = value;
                    OnPropertyChanged();
                }
            }
        }

        public ProductInformationSource ProductInformationSource
        {
            get
            {
                // Read from the repository on every access and not cached in the view.
                return _productInformationSourceRepository.ProductInformationSource;
            }
        }
        #endregion


        public DatanormToolView(IGlobalEventAggregator eventAggregator, IMaterialRepository materialRepository,
            IManufacturerRepository manufacturerRepository, IAktivesSelectionViewModel aktivesSelectionViewModel,
            IProductInformationSourceRepository productInformationSourceRepository) : base(ViewDockingLocation.Top, true)
        {
            ManufacturerRepository = manufacturerRepository;
            // Captured so that RefreshViewer can marshal its update onto this view's dispatcher.
            _dispatcher = Dispatcher;
            MaterialRepository = materialRepository;
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _productInformationSourceRepository = productInformationSourceRepository;
            InitializeComponent();

            // Events still arrive while the view is hidden, but the update methods ignore them
            // then; OnIsViewVisibleChanged catches up once the view becomes visible.
            eventAggregator.Subscribe<SelectedErgebnisBauteileChangedEvent>(OnSelectedBauteilChanged);
            eventAggregator.Subscribe<SelectedErgebnisTeilstreckenChangedEvent>(OnSelectedTeilstreckeChanged);
        }

        private void OnSelectedBauteilChanged(SelectedErgebnisBauteileChangedEvent obj)
        {
            UpdateSelectedBauteile(obj.SelectedBauteile);
        }

        protected override void OnIsViewVisibleChanged()
        {
            base.OnIsViewVisibleChanged();
            // If there is no result selection, both calls receive null and return at once.
            UpdateSelectedTeilstrecken(_aktivesSelectionViewModel.ErgebnisSelectionViewModel?.SelectedTeilstreckenViewModels);
            var rohrnetzBauteils = _aktivesSelectionViewModel.ErgebnisSelectionViewModel?.SelectedBauteilViewModels.Select(vm => vm.RohrnetzBauteil);
            UpdateSelectedBauteile(rohrnetzBauteils);
        }

        private void UpdateSelectedBauteile(System.Collections.Generic.IEnumerable<Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil> selectedBauteile)
        {
            if (!IsViewVisible || selectedBauteile == null || _aktivesSelectionViewModel.ErgebnisSelectionViewModel == null)
            {
                return;
            }

            // Materialized once so the counting and filtering below do not enumerate the source
            // again; an input that is already an array is reused as it is.
            var teilstreckenViewModels = selectedBauteile as Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil[] ?? selectedBauteile.ToArray();

            if (teilstreckenViewModels.Length > 0)
            {
                int talrovelPipeSegmentCount = teilstreckenViewModels.OfType<Talrovel.Core.PipeNetwork.Model.Bauteile.PipeSegment>().Count();

                // For example, three selected components that are all PipeSegment give a count of
                // 3, equal to the length, so the stored segment's pipe article is shown instead of
                // a component article.
                if (talrovelPipeSegmentCount == teilstreckenViewModels.Length)
                {
                    // Alle ausgewählten Bauteile sind Rohre
                    ShowTeilstrecke();
                    return;
                }

                // Exactly one selected component with a designed article shows that article. A
                // single component without an article, or two components of which one has an
                // article, fall through and clear the viewer.
                if (teilstreckenViewModels.Where(b => b.AusgelegterArtikel != null).ToArray().Length == 1
                    && teilstreckenViewModels.Length == 1)
                {
                    var bauteil = teilstreckenViewModels.Single();
                    RefreshViewer(bauteil.AusgelegterArtikel);
                    return;
                }

                RefreshViewer(null);

                return;
            }

            // Teilstrecke ist ausgewählt
            if (_selectedTeilstrecke == null)
            {
                // An empty component list falls back to the remembered segment, and the viewer is
                // cleared when no segment is remembered.
                RefreshViewer(null);
                return;
            }
            ShowTeilstrecke();
        }

        private void OnSelectedTeilstreckeChanged(SelectedErgebnisTeilstreckenChangedEvent obj)
        {
            UpdateSelectedTeilstrecken(obj.SelectedTeilstrecken);
        }

        private void UpdateSelectedTeilstrecken(System.Collections.Generic.IEnumerable<TeilstreckeErgebnisViewModel> selectedTeilstrecken)
        {
            if (!IsViewVisible || selectedTeilstrecken == null || _aktivesSelectionViewModel.ErgebnisSelectionViewModel == null)
            {
                return;
            }
            // Only the first selected segment is kept; an empty selection stores null, and
            // ShowTeilstrecke then clears the viewer.
            _selectedTeilstrecke = selectedTeilstrecken.FirstOrDefault();
            ShowTeilstrecke();
        }

        private void ShowTeilstrecke()
        {
            // This is null when no segment is stored, the segment has no pipe, or the pipe has no
            // Datanorm link, and each of these cases clears the viewer.
            var datanormLink = _selectedTeilstrecke?.Teilstrecke.Rohr?.DatanormLink;
            if (datanormLink == null)
            {
                RefreshViewer(null);
                return;
            }

            // Dispatcher.Invoke passes an exception from the conversion back to this caller, so a
            // link that cannot be converted clears the viewer instead of escaping the event
            // handler.
            try
            {
                RefreshViewer(datanormLink);
            }
            catch (Exception)
            {
                RefreshViewer(null);
            }
        }

        private void RefreshViewer(Talrovel.Common.Domaintypes.DatanormLink datanormLink)
        {
            // Runs synchronously on the captured dispatcher, so SelectedArtikel and its change
            // notification are set on the UI thread; a null link sets SelectedArtikel to null.
            _dispatcher.Invoke(() =>
            {
                var artikel = datanormLink?.ToArticleLink();
                SelectedArtikel = artikel;
                return artikel;
            });
        }
    }
}
