/*
 * Keeps one component library view model in step with the CAD state. The model is built on first
 * access from the component and group repositories, the user config folder and two configuration
 * flags. After that, the wrapper updates the model's layer and graphic type when the selected
 * trade layer changes, when the active document changes, and when the current drawing info reports
 * a new drawing type. A symbol click in the model becomes an "AddComponent" command on the active
 * document's command line.
 */
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.UI.ViewModels;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.Products;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Heizlast;
using Talrovel.Studio.Heizlast.Configuration;
using Talrovel.Studio.Hydraulic.Shared.Layermodel;
using System;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Bauteile.SymbolLibrary
{
    public class SymbolLibraryWrapper
    {
        /// <summary>
        /// The repository and product data factories run only when the view model is created, so
        /// their data is fetched at that point.
        /// </summary>
        private readonly Func<IUnfilteredProductData> _productDataFactory;
        private readonly Func<IComponentRepository> _bauteilRepository;
        private readonly Func<IBauteilGruppenRepository> _bauteilGruppenRepository;
        private readonly IApplicationFolders _applicationFolders;
        private readonly IGlobalEventAggregator _globalEventAggregator;
        private IDrawingInfo _drawingInfo;

        public BauteilLibraryViewModel SymbolLibraryViewModel => _symbolLibraryViewModel.Value;

        public IDrawingInfo DrawingInfo
        {
            get => _drawingInfo;
            // Moves the DrawingTypeChanged handler from the old drawing info to the new one, so
            // only the current drawing drives refreshes. It refreshes after every real change,
            // including a change to null.
            private set
            {
                if (_drawingInfo != value)
                {
                    if (_drawingInfo != null) _drawingInfo.DrawingTypeChanged -= _drawingInfo_DrawingTypeChanged;
                    _drawingInfo = value;
                    if (_drawingInfo != null) _drawingInfo.DrawingTypeChanged += _drawingInfo_DrawingTypeChanged;
                    RefreshDrawingType();
                }
            }
        }

        private void _drawingInfo_DrawingTypeChanged(object sender, EventArgs e)
        {
            RefreshDrawingType();
        }

        private void RefreshDrawingType()
        {
            // Lowercases the enum name, so DrawingType.Vsh becomes "vsh". A null DrawingInfo sets
            // GraphicType to null. Reading SymbolLibraryViewModel here creates the model if it
            // does not exist yet.
            SymbolLibraryViewModel.GraphicType = DrawingInfo?.DrawingType.ToString().ToLower();
        }

        private readonly Lazy<BauteilLibraryViewModel> _symbolLibraryViewModel;

        public SymbolLibraryWrapper(Func<IComponentRepository> bauteilRepository, Func<IBauteilGruppenRepository> bauteilGruppenRepository, Func<IUnfilteredProductData> productDataFactory, IApplicationFolders applicationFolders, IGlobalEventAggregator globalEventAggregator)
        {
            _productDataFactory = productDataFactory;
            _bauteilRepository = bauteilRepository;
            _bauteilGruppenRepository = bauteilGruppenRepository;
            _applicationFolders = applicationFolders;
            _globalEventAggregator = globalEventAggregator;
            // Lazy defers building the view model, and reading the repository factories, until
            // SymbolLibraryViewModel is first read.
            _symbolLibraryViewModel = new Lazy<BauteilLibraryViewModel>(CreateSybolLibraryViewModel);
            GewerkLayerManager.Instance.SelectedLayerChanged += Instance_SelectedLayerChanged;
            _globalEventAggregator.Subscribe<ActiveDocumentChangedEvent>(ProjectsActiveDocumentChanged);
        }

        private void ProjectsActiveDocumentChanged(ActiveDocumentChangedEvent e)
        {
            // Acts only when the sender is an IDwgDocument whose active layer has a non-null
            // LayerId. Any other event leaves the model unchanged.
            if ((e.Sender as IDwgDocument)?.CadDocument.Layers.ActiveLayer.LayerId != null)
            {
                string activeLayerInsert = GewerkLayerManager.Instance.SelectedLayer?.TalrovelID.ToString();

                // Assigning through the property setter rewires the drawing type handler and
                // refreshes GraphicType.
                DrawingInfo = ServiceLocator.UnityContainer.TryResolveHack<IDrawingInfo>();
                SymbolLibraryViewModel.Layer = activeLayerInsert;
            }
        }

        private BauteilLibraryViewModel CreateSybolLibraryViewModel()
        {
            BauteilLibraryViewModel bauteilLibraryViewModel = new BauteilLibraryViewModel(_bauteilRepository().Components, _bauteilGruppenRepository().BauteilGruppen, _applicationFolders.UserConfigDirectory)
            {
                UseLastSymbolAsGroupActiveSymbol = HaustechnikConfigurationSection.Default.UseLastSymbolAsGroupActiveSymbol,
                ClearSymbolFilteronInsterSymbol = HaustechnikConfigurationSection.Default.ClearSymbolFilteronInsterSymbol
            };
            bauteilLibraryViewModel.Layer = GewerkLayerManager.Instance.SelectedLayer?.TalrovelID.ToString();
            bauteilLibraryViewModel.SymbolClick += SymbolLibraryViewModel_SymbolClick;
            return bauteilLibraryViewModel;
        }

        private void SymbolLibraryViewModel_SymbolClick(object sender, IComponent e)
        {
            // A null Id gives the command text "AddComponent " with only a trailing space.
            HaustechnikContext.Instance.ActiveDocument.CommandLine.ExecuteCommand("AddComponent " + e.Id?.ToString());
        }

        /// <summary>
        /// This is also true when DrawingInfo is null, because null does not equal Vsh.
        /// </summary>
        public bool DinSymbolsExist => DrawingInfo?.DrawingType != DrawingType.Vsh;


        /// <summary>
        /// Resets both the layer and the graphic type, and creates the model if it does not exist
        /// yet.
        /// </summary>
        private void Instance_SelectedLayerChanged(object sender, EventArgs e)
        {
            SymbolLibraryViewModel.Layer = GewerkLayerManager.Instance.SelectedLayer?.TalrovelID.ToString();
            SymbolLibraryViewModel.GraphicType = DrawingInfo?.DrawingType.ToString().ToLower();
        }
    }
}
