/*
 * Holds the data printed as the materials extract. Initialize generates the project parts list
 * from document files, merges in the manual parts list to set up the filter, and selects the
 * manufacturer database file. Refresh then filters both lists and combines them. It groups the
 * result with the selected grouping provider and builds a separate cloned copy grouped by the "LV"
 * provider. Finally it numbers the grouped items' positions. Property changes of the lazily
 * created filter view model are forwarded as this model's own notifications, and Dispose releases
 * the editable parts list manager.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System;

using AutoMapper;

using Talrovel.Common.Domaintypes;
using Talrovel.Common.DomainTypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Partslist.Services.Gruppierung;
using Talrovel.Core.Partslist.UI.Model;
using Talrovel.Core.Partslist.UI.ViewModels;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Products;

using Talrovel.Core.Partslist.Services;

namespace Talrovel.Core.Partslist.Report.ReportModels
{
    [ReportModelRegistration("Materialauszug", "Druckt den Materialauszug", ".DWG", 2, true)]
    public class PartsListReportModel : ReportModel, IDisposable
    {
        private readonly EditierbareProjektStücklisteManager _editierbareProjektStücklisteManager;
        private readonly IDatanormRepository _datanormRepository;
        private readonly IUnfilteredProductData _productData;
        private readonly IProjektStücklistenGenerator _projektStücklistenGenerator;

        private Stückliste? _projektStückliste;
        private DatanormFile? _selectedDatanormFile;
        private IGruppierungsProvider? _selectedGruppierungsProvider;
        private string _datanormRepositoryFilename;

        private readonly string? _projectPath, _projectStücklisteFileName, _programDataPath;
        private PartsListFilterViewModel? _filterViewModel;

        /// <summary>
        /// The provider used for the LV copy in Refresh. It is null when no
        /// GliederungsRepositoryGruppierungsProvider with display name "LV" was passed in.
        /// </summary>
        private readonly GliederungsRepositoryGruppierungsProvider? _lvGruppierungsProvider;

        public PartsListReportModel(
            IGruppierungsProvider[] gruppierungsProvider,
            IProjektStücklistenGenerator projektStücklistenGenerator,
            EditierbareProjektStücklisteManager editierbareProjektStücklisteManager,
            IDatanormRepository datanormRepository,
            IUnfilteredProductData productData,
            string projectPath,
            string projectStücklisteFileName,
            string programDataPath
            )
        {
            _projektStücklistenGenerator = projektStücklistenGenerator;
            _editierbareProjektStücklisteManager = editierbareProjektStücklisteManager;
            _datanormRepository = datanormRepository;
            _productData = productData;
            _projectPath = projectPath;
            _projectStücklisteFileName = projectStücklisteFileName;
            _programDataPath = programDataPath;
            _lvGruppierungsProvider = gruppierungsProvider.OfType<GliederungsRepositoryGruppierungsProvider>().FirstOrDefault(gp => gp.DisplayName == "LV");

            ReportBezeichnung = "Materialauszug";
            Optionen = PartsListReportOptions.CreateDefault();
            // Sorts providers by priority and preselects the first HerstellerGruppierungsProvider.
            // First throws if none is among them.
            InitializeGruppierungsProvider(gruppierungsProvider);

            // Registers a self-mapping used by Refresh to clone items. EditableMaterialKosten is
            // ignored, so clones keep that property's default value.
            AutoMapper.Mapper.CreateMap<StückReportModel, StückReportModel>().ForMember(x => x.EditableMaterialKosten, opt => opt.Ignore());
            
        }

        public DatanormFile[] AvailableDatanormFiles { get; set; }

        public IEnumerable<IGruppierungsProvider> AvailableGruppierungsProvider { get; set; }

        /// <summary>
        /// Hides the base property with a typed view. The getter casts and throws
        /// InvalidCastException if the base holds some other options type.
        /// </summary>
        public new PartsListReportOptions Optionen
        {
            get => (PartsListReportOptions)base.Optionen;
            set => base.Optionen = value;
        }

        public DatanormFile? SelectedDatanormFile
        {
            get => _selectedDatanormFile;
            set
            {
                if (_selectedDatanormFile != value)
                {
                    _selectedDatanormFile = value;
                    // Keeps the file name of the selected database alongside the selection.
                    _datanormRepositoryFilename = _selectedDatanormFile.FileName;
                    OnPropertyChanged(nameof(SelectedDatanormFile));
                }
            }
        }

        public IGruppierungsProvider? SelectedGruppierungsProvider
        {
            get => _selectedGruppierungsProvider;
            set
            {
                if (_selectedGruppierungsProvider != value)
                {
                    _selectedGruppierungsProvider = value; 
                    OnPropertyChanged(nameof(SelectedGruppierungsProvider));
                }
            }
        }

        public IEnumerable<StückReportModel> Stückliste { get; set; }

        public List<StückReportModel> LvStückliste { get; set; }
        /// <summary>
        /// Created on first access. Both Initialize and Refresh go through this property, so they
        /// share one filter instance.
        /// </summary>
        public PartsListFilterViewModel FilterViewModel => _filterViewModel ??= ErzeugeFilterViewModel();

        private PartsListFilterViewModel ErzeugeFilterViewModel()
        {
            var newFilterViewModel = new PartsListFilterViewModel(_productData);
            // The empty property name subscribes to every property change. The weak event manager
            // keeps the filter view model from holding this model alive.
            PropertyChangedEventManager.AddHandler(newFilterViewModel, FilterViewModelPropertyChangedHandler, "");
            return newFilterViewModel;
        }

        protected void FilterViewModelPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            // A "refresh all" notification with a null or empty name is forwarded unchanged. A
            // named one is prefixed, so "X" becomes "FilterViewModel.X".
            OnPropertyChanged(string.IsNullOrEmpty(e.PropertyName) ? e.PropertyName! : "FilterViewModel." + e.PropertyName);            
        }

        public override void Refresh()
        {
            // Filter und Kumulation wirken immer über die Produktstückliste.
            // Die manuelle Stückliste wird anschließend hinzugefügt.

            var filteredProjektStückliste = FilterViewModel.ErzeugeGefilterteStückliste(Optionen.BerücksichtigeMedium);

            // Reloaded on every refresh so edits to the manual parts list since the last refresh
            // are included.
            var manuelleStückliste = _editierbareProjektStücklisteManager.LoadOrCreateManuelleStückliste();

            var gefilterteManuelleStückliste = FilterViewModel.ErzeugeGefilterteManuelleStückliste(manuelleStückliste, out var khiddenStücke);

            Stückliste = CreateStückReportModels(
               filteredProjektStückliste, _datanormRepository, gefilterteManuelleStückliste)
               .ToArray();

            // Replaces the combined list with its grouped form. Requires a selected provider,
            // which the constructor sets.
            Stückliste = SelectedGruppierungsProvider!.GruppiereStückliste<StückReportModel>(Stückliste, _datanormRepository, _productData.HerstellerRepository).ToList();

            var stückListeBezugspreisapplied = new List<StückReportModel>();

            // Each item is cloned via the self-mapping so that whatever the LV grouping does to
            // its items stays off the objects held in Stückliste.
            foreach (var stück in Stückliste)
            {
                var clonedStück = new StückReportModel();
                Mapper.Map(stück, clonedStück);
                stückListeBezugspreisapplied.Add(clonedStück);
            }

            LvStückliste = _lvGruppierungsProvider.GruppiereStückliste<StückReportModel>(stückListeBezugspreisapplied, _datanormRepository, _productData.HerstellerRepository).ToList();

            // Position numbers are assigned only to the provider-grouped list, not to
            // LvStückliste.
            BildeGliederungsNummern(Stückliste);
        }

        private IEnumerable<StückReportModel> CreateStückReportModels(IEnumerable<KumulierteStücke> stückliste, IDatanormRepository datanormRepository, IEnumerable<KumulierteStücke> gefilterteManuelleStückliste)
        {

            return _editierbareProjektStücklisteManager.CreateGesamtStückliste<StückReportModel>(stückliste, gefilterteManuelleStückliste.Select(s => s.Stück), datanormRepository);
        }

        protected void PropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(string.Empty);
        }

        internal void Initialize(IEnumerable<Talrovel.Core.Partslist.Services.DocumentStücklistenFile> stücklistenFiles, string? documentFileNameWithoutPath)
        {
            // Manufacturer data is expected in the "Hersteller" subfolder of the program data
            // path.
            var herstellerLibraryPath = Path.Combine(_programDataPath, "Hersteller");

            _projektStückliste = _projektStücklistenGenerator.CreateStückliste(stücklistenFiles, _projectPath, herstellerLibraryPath, _projectStücklisteFileName);

            // Die manuelle Stückliste muss auch beim Initialisieren des ViewModels eingelesen werden, weil die 
            // manuell eingegebenen Stücke auch in der Bezugspreisstückliste erscheinen.
            var manuelleStückliste = _editierbareProjektStücklisteManager.LoadOrCreateManuelleStückliste();

            var mergedStückliste = new Stückliste(_projektStückliste.Concat(manuelleStückliste));
            FilterViewModel.Initialize(mergedStückliste, documentFileNameWithoutPath);

            // The pattern has no wildcard, so only a file named exactly "Hersteller.db" in that
            // folder itself is found. GetFiles throws if the folder is missing, and First below
            // throws if the file is absent.
            AvailableDatanormFiles = Directory.GetFiles(herstellerLibraryPath, "Hersteller.db")
                .Select(file => new DatanormFile { FileName = file, DisplayName = Path.GetFileNameWithoutExtension(file) }).ToArray();

            SelectedDatanormFile = AvailableDatanormFiles.First();
        }

        private void BildeGliederungsNummern(IEnumerable<StückReportModel> stückliste)
        {
            var numberOfLevels = 0;
            List<int> levelCounters = null!;
            string[] previousLevel = null!;

            foreach (var item in stückliste)
            {
                // Für das Erzeugen der Positionsnummer müssen die beiden letzten Ebenen zusammengelegt werden
                var zipped44 = new[]
                {
                    item.Ebene1,
                    item.Ebene2,
                    item.Ebene3,
                    item.Ebene4 + item.Ebene5
                };

                if (previousLevel == null)
                {
                    // The first item fixes the level count at four and starts every counter at 1.
                    numberOfLevels = zipped44.Length;
                    levelCounters = new List<int>(zipped44.Select(i => 1));
                }
                else
                {
                    // Stops at the first changed level, so a change at level 1 resets levels 2 to
                    // 4 even if their keys match.
                    for (int i = 0; i < numberOfLevels; ++i)
                    {
                        if (zipped44[i] != previousLevel[i])
                        {
                            levelCounters[i]++;
                            for (int j = i + 1; j < numberOfLevels; ++j)
                            {
                                levelCounters[j] = 1;
                            }
                            break;
                        }
                    }
                }

                previousLevel = zipped44;
                item.Position = string.Join(".", levelCounters);
            }
        }

        private void InitializeGruppierungsProvider(IGruppierungsProvider[] gruppierungsProvider)
        {
            // OrderBy is deferred, so each enumeration re-sorts the provider array.
            AvailableGruppierungsProvider = gruppierungsProvider.OrderBy(gp => gp.Priority);
            SelectedGruppierungsProvider = AvailableGruppierungsProvider.OfType<HerstellerGruppierungsProvider>().First();
        }

        public void Dispose()
        {
            _editierbareProjektStücklisteManager.Dispose();
        }
    }
}
