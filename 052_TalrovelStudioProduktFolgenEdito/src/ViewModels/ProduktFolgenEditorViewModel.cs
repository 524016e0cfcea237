/*
 * Drives an editor for the product sequences (Produktfolgen) that belong to components, with each
 * component's sequence groups kept per trade (Gewerk). Initialize loads the technical product data
 * on a worker thread and merges the sequence groups of every trade into one BauteilViewModel per
 * group id. It then filters that set to the selected Gewerk, and changing SelectedGewerk
 * re-filters it and switches each component's active group and view models. SelectedItem holds the
 * current tree selection, from which the selected component and sequence are derived; creating,
 * deleting and renaming work on those and save the active group for the selected Gewerk.
 * Validation commands lock further validation while they run work off the UI thread under a
 * progress indicator, then either set status flags on the view models or offer to save the error
 * lines to a log file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using Talrovel.Common.Configurations;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile;
using Talrovel.Core.Hydraulic.Abwasser.Rohrfolgen;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Bauteile;
using Talrovel.Core.Hydraulic.Heizung.Rohrfolgen;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Rohrfolgen;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Material.Extensions;
using Talrovel.Core.PipeNetwork.Model.Pipes;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract;
using Talrovel.Material.Articles.Contract.Model;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Material.Articles.Extensions;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Studio.Engine.Settings;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.ProduktFolgenEditor.Services;
using Telerik.Windows.Controls.TreeViewDragDrop;

namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels;

public class ProduktFolgenEditorViewModel : ValidatableViewModel
{
    private readonly IComponentRepository _bauteilRepository;
    private readonly ProduktfolgenValidierungsService _produktfolgenValidierungsService;
    private readonly IProgressIndicator _progressIndicator;
    private readonly IInputBoxDialog _inputBoxDialog;
    private readonly ITalrovelFileDialog _talrovelFileDialog;
    private readonly IApplicationFolders _applicationFolders;
    private readonly IConfigurationDataRepository _configurationDataRepository;
    private readonly IGewerkController _gewerkController;
    private readonly ITeilstreckenTypToBauteilIdMapper[] _teilstreckenTypToBauteilIdMappers;
    private readonly IProductServices _productServices;
    /// <summary>
    /// Holds whatever the tree has selected, typically a BauteilViewModel or a
    /// ProduktFolgeViewModel; the Selected… properties below are derived from it by type tests.
    /// </summary>
    private object _selectedItem;
    /// <summary>
    /// Null until Initialize has loaded it on a worker thread; SelectedVdiItems yields null while
    /// it is still null.
    /// </summary>
    private IProdukt[] _vdiItems;
    private IEnumerable<FacetErgebnisViewModel> _facetErgebnisViewModel;
    private IEnumerable<BauteilViewModel> _bauteilViewModels;
    private ArtikelViewModel _selectedArtikelViewModel;
    private IEnumerable<int> _availableBlätter;
    private int _selectedBlatt;
    /// <summary>
    /// Cached, lazily evaluated filter over _vdiItems for the current sheet; SelectedBlatt resets
    /// it to null so the next read builds it again.
    /// </summary>
    private IEnumerable<IProdukt> _selectedVdiItems;
    private bool _isValidationEnabled;
    private IGewerk _selectedGewerk;
    /// <summary>
    /// Every merged component across all trades, built once in Initialize; BauteilViewModels
    /// exposes only the subset allowed for the selected Gewerk.
    /// </summary>
    private IEnumerable<BauteilViewModel> _alleBauteilViewModels;
    private ArticleLink _selectedArtikel;

    /// <summary>
    /// Plain auto-property with no change notification; the validation methods set it to true only
    /// for the duration of a run.
    /// </summary>
    public bool IsValidationWorking { get; set; }

    /// <summary>
    /// Set by the dialog hosting the editor once its view has loaded.
    /// </summary>
    public bool Loaded { get; set; }

    public ICommand NewProduktfolge { get; }

    public ICommand ValidateProduktfolgenForDatanormCommand { get; }

    public ICommand ValidateProduktfolgenForVdiCommand { get; }

    public ICommand ValidateAdapterCreationCommand { get; }

    public ICommand ValidateTstückeCommand { get; set; }

    public ICommand ValidateDruckverlustBerechnungCommand { get; set; }

    public ICommand ExportChangesCommand { get; set; }

    /// <summary>
    /// Only stores dependencies and wires the commands; nothing is loaded here, so
    /// BauteilViewModels and SelectedGewerk stay empty until Initialize has run.
    /// </summary>
    public ProduktFolgenEditorViewModel(IMaterialRepository materialRepository, IManufacturerRepository manufacturerRepository, IComponentRepository bauteilRepository, IUnfilteredProductData productData, ProduktfolgenValidierungsService produktfolgenValidierungsService, IProgressIndicator progressIndicator, IInputBoxDialog inputBoxDialog, ITalrovelFileDialog talrovelFileDialog, IApplicationFolders applicationFolders, IConfigurationDataRepository configurationDataRepository, IGewerkController gewerkController, ITeilstreckenTypToBauteilIdMapper[] teilstreckenTypToBauteilIdMappers, IProductServices productServices)
    {
        MaterialRepository = materialRepository;
        ManufacturerRepository = manufacturerRepository;
        _bauteilRepository = bauteilRepository;
        ProductData = productData;
        _produktfolgenValidierungsService = produktfolgenValidierungsService;
        _progressIndicator = progressIndicator;
        _inputBoxDialog = inputBoxDialog;
        _talrovelFileDialog = talrovelFileDialog;
        _applicationFolders = applicationFolders;
        _configurationDataRepository = configurationDataRepository;
        _gewerkController = gewerkController;
        _teilstreckenTypToBauteilIdMappers = teilstreckenTypToBauteilIdMappers;
        _productServices = productServices;
        NewProduktfolge = new DelegateCommand(CreateNewProduktfolge);
        ValidateProduktfolgenForDatanormCommand = new DelegateCommand(ValidateForDatanormAndUpdateProduktfolgenAsync);
        ValidateProduktfolgenForVdiCommand = new DelegateCommand(ValidateForVdiAsync);
        ValidateAdapterCreationCommand = new DelegateCommand(ValidateAdapterCreationAsync);
        ValidateTstückeCommand = new DelegateCommand(ValidateTstückeAsync);
        ValidateDruckverlustBerechnungCommand = new DelegateCommand(ValidateDruckverlustBerechnung);
        ExportChangesCommand = new DelegateCommand(ExportChanges);
        ShowConnectableFittingsCommand = new DelegateCommand(ShowConnectableFittings);
    }

    /// <summary>
    /// Copies every *.component file below ProgramData\BauteilLibrary into the chosen folder,
    /// keeping the relative subfolder layout and overwriting existing targets. For example,
    /// BauteilLibrary\Rohre\x.component becomes &lt;chosen&gt;\Rohre\x.component.
    /// </summary>
    private void ExportChanges()
    {
        // The stored ExportPath preselects the folder in the browser dialog, so repeated exports
        // start where the last confirmed one went.
        var config = _configurationDataRepository.GetObject<ProduktfolgenEditorConfigurationSection>(null);
        var dialog = new FolderBrowserDialog
        {
            ShowNewFolderButton = true,
            SelectedPath = config.ExportPath,
            Description = "Bitte das Stammverzeichnis der BauteilLibrary auswählen, in das die geänderten Symbol-Dateien gespeichert werden sollen."
        };
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            var bauteilPfad = Path.Combine(_applicationFolders.ProgramData, "BauteilLibrary");
            foreach (var file in Directory.EnumerateFiles(bauteilPfad, "*.component", SearchOption.AllDirectories))
            {
                var newFile = Path.Combine(dialog.SelectedPath, CreateRelativePath(bauteilPfad, file));
                var directory = Path.GetDirectoryName(newFile);
                // Target subfolders are created on demand because the chosen root may not yet
                // mirror the library's directory tree.
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                File.Copy(file, newFile, true);
                // The .component_x sibling is removed from the source library folder, not from the
                // export target, and only after its .component file has been copied.
                var componentXFile = Path.ChangeExtension(file, ".component_x");
                if (File.Exists(componentXFile))
                {
                    File.Delete(componentXFile);
                }
            }
            // The chosen folder is stored in the section object and saved only when the dialog is
            // confirmed. Cancelling leaves the previous export path unchanged.
            config.ExportPath = dialog.SelectedPath;
            _configurationDataRepository.SaveObject(config);
        }
    }

    /// <summary>
    /// Cuts the full fromPath plus exactly one separator character off the front of the full
    /// toPath. Example: from "C:\P\BauteilLibrary" to "C:\P\BauteilLibrary\Rohre\x.component"
    /// yields "Rohre\x.component". This only holds when toPath lies beneath fromPath and fromPath
    /// has no trailing separator.
    /// </summary>
    private string CreateRelativePath(string fromPath, string toPath)
    {
        return Path.GetFullPath(toPath).Substring(Path.GetFullPath(fromPath).Length + 1);
    }

    private async void ValidateDruckverlustBerechnung()
    {
        // The pressure-loss check takes no input, unlike the adapter and T-piece checks, which are
        // handed the collected pipe sequences.
        await ValidateRohrfolgenAsync("Druckverlustberechnung", "Druckverlustberechnungsvalidierung läuft...", () => _produktfolgenValidierungsService.ValidateDruckverlustBerechnung());
    }

    private async void ValidateAdapterCreationAsync()
    {
        // The sequences are collected on the UI thread before the worker run, so the background
        // lambda only reads this array.
        var alleRohrfolgen = GetAlleRohrfolgen();
        await ValidateRohrfolgenAsync("Adapterbildung", "Adapterbildung läuft...", () => _produktfolgenValidierungsService.ValidateAdapterCreation(alleRohrfolgen));
    }

    private async void ValidateTstückeAsync()
    {
        var alleRohrfolgen = GetAlleRohrfolgen();
        await ValidateRohrfolgenAsync("T-Stück-Prüfung", "T-Stücke werden geprüft...", () => _produktfolgenValidierungsService.ValidateTstücke(alleRohrfolgen));
    }

    private bool IsRohrfolgeSymbolId(string symbolId)
    {
        // A symbol id counts as a pipe-sequence id as soon as any one of the injected mappers
        // recognises it.
        return _teilstreckenTypToBauteilIdMappers.Any(t => t.IsRohrFolgeSymbolId(symbolId));
    }

    private Produktfolge[] GetAlleRohrfolgen()
    {
        // Flattens the active sequences of the currently visible components only, so the result
        // depends on the selected Gewerk and on each component's active collection.
        return BauteilViewModels.Where(bauteilViewModel => IsRohrfolgeSymbolId(bauteilViewModel.SymbolId)).SelectMany(bauteilViewModel => bauteilViewModel.AktiveProduktFolgeViewModels.Select(p => p.Produktfolge)).ToArray();
    }

    /// <summary>
    /// Shared runner for the message-returning checks: it runs the delegate on the thread pool
    /// under an indeterminate progress display and collects its lines. The finally block re-enables
    /// validation even when the check throws; in that case the exception propagates and no result
    /// dialog is shown.
    /// </summary>
    private async Task ValidateRohrfolgenAsync(string validierungsTitel, string progessTitel, Func<string[]> validation)
    {
        var result = new List<string>();
        IsValidationEnabled = false;
        IsValidationWorking = true;
        try
        {
            _progressIndicator.IsIndeterminate = true;
            using (_progressIndicator.Show(progessTitel))
            {
                result.AddRange(await Task.Run(validation));
            }
        }
        finally
        {
            IsValidationWorking = false;
            IsValidationEnabled = true;
        }
        // Defaults are set before branching but matter only when there are errors to save.
        _talrovelFileDialog.DefaultExt = ".log";
        _talrovelFileDialog.FileName = "Errors.log";
        if (result.Count == 0)
        {
            MessageBox.Show("Keine Fehler gefunden.", validierungsTitel);
        }
        else if (_talrovelFileDialog.ShowSaveFileDialog() == true)
        {
            File.WriteAllLines(_talrovelFileDialog.FileName, result);
        }
    }

    /// <summary>
    /// Checks every article link against the material repository: an article passes when a lookup
    /// by its link returns an article. Progress is determinate, with one step per visible component
    /// counted by ValidateProduktfolgen.
    /// </summary>
    private async void ValidateForDatanormAndUpdateProduktfolgenAsync()
    {
        IsValidationEnabled = false;
        IsValidationWorking = true;
        try
        {
            var anzahlBauteile = this.BauteilViewModels.Count();
            _progressIndicator.IsIndeterminate = false;
            using (_progressIndicator.Show("Produktfolgen gegen Datanorm prüfen..."))
            {
                _progressIndicator.ProgressMaximum = anzahlBauteile;
                await Task.Run(() => ValidateProduktfolgen(datanormLink => MaterialRepository.TryGetArticle(datanormLink.ToArticleLink()) != null));
            }
        }
        finally
        {
            IsValidationWorking = false;
            IsValidationEnabled = true;
        }
    }

    private async void ValidateForVdiAsync()
    {
        IsValidationEnabled = false;
        IsValidationWorking = true;
        try
        {
            var anzahlBauteile = this.BauteilViewModels.Count();
            _progressIndicator.IsIndeterminate = false;
            using (_progressIndicator.Show("Produktfolgen gegen VDI prüfen..."))
            {
                _progressIndicator.ProgressMaximum = anzahlBauteile;
                // An article passes when any loaded technical product has an equal DatanormLink;
                // this scans _vdiItems once per article.
                await Task.Run(() => ValidateProduktfolgen(datanormLink => _vdiItems.Any(produkt => produkt.DatanormLink == datanormLink)));
            }
        }
        finally
        {
            IsValidationWorking = false;
            IsValidationEnabled = true;
        }
    }

    /// <summary>
    /// Walks component → active sequences → articles and sets the status flags bottom-up. A
    /// sequence is OK only if all its articles pass, and a component only if all its sequences
    /// pass, so an empty sequence or a component without sequences counts as OK. Example: one
    /// failing article in sequence B marks B and its component as not OK, while sequence A stays
    /// OK.
    /// </summary>
    private void ValidateProduktfolgen(Predicate<DatanormLink> validationPredicate)
    {
        var anzahlArtikel = 0;
        foreach (var bvm in this.BauteilViewModels)
        {
            var isBauteilOk = true;
            foreach (var pvm in bvm.AktiveProduktFolgeViewModels)
            {
                var isProdukfolgeOk = true;
                foreach (var avm in pvm.ArtikelViewModels)
                {
                    anzahlArtikel++;
                    avm.IsStatusOk = validationPredicate(avm.DatanormLink);
                    if (avm.IsStatusOk == false)
                    {
                        isProdukfolgeOk = false;
                    }
                }
                pvm.IsStatusOk = isProdukfolgeOk;
                if (isProdukfolgeOk == false)
                {
                    isBauteilOk = false;
                }
            }
            bvm.IsStatusOk = isBauteilOk;
            // Cancellation is checked only after a whole component is finished; components after
            // that point keep the status flags of an earlier run.
            if (_progressIndicator.IsCanceled)
            {
                return;
            }
            _progressIndicator.ProgressValue++;
        }
    }

    /// <summary>
    /// Asks for a name until the user supplies one that is non-empty and unused among the selected
    /// component's active sequences. It then adds the new sequence to that component's group for
    /// the selected Gewerk, shows and selects it, and saves the group.
    /// </summary>
    private void CreateNewProduktfolge()
    {
        if (SelectedBauteilViewModel == null)
        {
            MessageBox.Show("Es kann keine neue Produktfolge erstellt werden. Bitte selektieren Sie zunächst ein Bauteil.");
            return;
        }
        var produktFolgenName = ErzeugeProduktFolgenName();
        bool isValid = false;
        do
        {
            // The generated suggestion is only the first default; after a rejection the prompt
            // starts from the name just typed.
            produktFolgenName = _inputBoxDialog.GetString("Produktfolgenname eingeben", null, produktFolgenName, null);
            if (produktFolgenName == null)
            {
                // A null result means the prompt was cancelled, so nothing is created; an empty
                // string only triggers the hint and the prompt repeats.
                return;
            }
            if (string.IsNullOrEmpty(produktFolgenName))
            {
                MessageBox.Show("Bitte geben Sie einen Namen für die Produktfolge an.");
            }
            else
            {
                // The check uses ordinal, case-sensitive string inequality, so "Name" and "name"
                // count as different sequences.
                isValid = SelectedBauteilViewModel.AktiveProduktFolgeViewModels.All(p => p.Produktfolge.Name != produktFolgenName);
                if (!isValid)
                {
                    MessageBox.Show($"Die Produktfolge '{produktFolgenName}' existiert bereits. Bitte wählen Sie einen anderen Namen für die Produktfolge.");
                }
            }
        } while (!isValid);
        var produktfolge = CreateNewProduktfolge(ProductData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppe(SelectedBauteilViewModel.SymbolId, SelectedGewerk.Id), produktFolgenName);
        var vm = CreateProduktFolgeViewModel(SelectedBauteilViewModel, produktfolge);
        SelectedBauteilViewModel.AktiveProduktFolgeViewModels.Add(vm);
        // Selecting the new view model raises change notification for every property, which
        // refreshes the derived selection properties and button states.
        SelectedItem = vm;
        ProductData.GewerksProduktfolgenGruppenRepository.SaveProduktfolgenGruppe(SelectedBauteilViewModel.AktiveProduktfolgenGruppe, SelectedGewerk.Id);
    }

    /// <summary>
    /// Gives the new sequence the smallest non-negative integer id, as a string, that its group
    /// does not use yet. Example: with ids "0", "1" and "3" present, the loop stops at "2".
    /// </summary>
    private Produktfolge CreateNewProduktfolge(ProduktfolgenGruppe produktfolgenGruppe, string produktFolgenName)
    {
        var counter = 0;
        var produktfolgeId = $"{counter}";
        while (produktfolgenGruppe.Produktfolgen.Any(pf => pf.Id == produktfolgeId))
        {
            counter++;
            produktfolgeId = $"{counter}";
        }
        var produktfolge = new Produktfolge
        {
            Name = produktFolgenName,
            Id = produktfolgeId
        };
        produktfolgenGruppe.Produktfolgen.Add(produktfolge);
        return produktfolge;
    }

    /// <summary>
    /// Proposes "Name", then "Name(1)", "Name(2)" and so on until the name is unused. Example: with
    /// "Name" and "Name(1)" taken, counter 0 tests "Name", counter 1 tests "Name(1)" and counter 2
    /// returns "Name(2)".
    /// </summary>
    private string ErzeugeProduktFolgenName()
    {
        var produktFolgeName = "Name";
        var counter = 0;
        do
        {
            if (counter > 0)
            {
                produktFolgeName = $"Name({counter:D})";
            }
            counter++;
        } while (SelectedBauteilViewModel.AktiveProduktFolgeViewModels.Any(p => p.Produktfolge.Name == produktFolgeName));
        return produktFolgeName;
    }

    /// <summary>
    /// Compares by reference and raises notification with an empty property name, which tells
    /// bindings that every property may have changed; the derived Selected… properties depend on
    /// that.
    /// </summary>
    public object SelectedItem
    {
        get => _selectedItem;
        set
        {
            if (_selectedItem != value)
            {
                _selectedItem = value;
                OnPropertyChanged("");
            }
        }
    }

    public ProduktFolgeViewModel SelectedProduktFolgeViewModel => _selectedItem as ProduktFolgeViewModel;

    /// <summary>
    /// Returns the selected component itself, or the owning component of a selected sequence, or
    /// null for any other selection.
    /// </summary>
    public BauteilViewModel SelectedBauteilViewModel
    {
        get
        {
            if (_selectedItem is not BauteilViewModel)
            {
                return SelectedProduktFolgeViewModel?.BauteilViewModel;
            }
            return (BauteilViewModel)_selectedItem;
        }
    }

    public IEnumerable<BauteilViewModel> BauteilViewModels
    {
        get => _bauteilViewModels;
        set
        {
            if (_bauteilViewModels != value)
            {
                _bauteilViewModels = value;
                OnPropertyChanged(nameof(BauteilViewModels));
            }
        }
    }

    /// <summary>
    /// Runs once for each pair of Gewerk and sequence group and merges groups that share an id into
    /// one BauteilViewModel keyed by that id. The group id is tested against each trade's pipe,
    /// insulation and connection-fitting ids, and more than one trade can match. The first
    /// occurrence of an id creates the view model; each later one registers its group and sequence
    /// view models under its gewerkId.
    /// </summary>
    private void AddBauteilViewModel(IDictionary<string, BauteilViewModel> bauteilViewModels, ProduktfolgenGruppe produktfolgenGruppe, string gewerkId)
    {
        BauteilViewModel bauteile;
        var gewerke = new List<IGewerk>();
        var isTrinkwasser = new TrinkwasserTeilstreckenTypToBauteilIdMapper().IsRohrFolgeSymbolId(produktfolgenGruppe.Id) || produktfolgenGruppe.Id == Dämmung.TrinkwasserDämmungsSymbolId || produktfolgenGruppe.Id == "TW-ANSCHLUSSVERSCHRAUBUNGEN" || produktfolgenGruppe.Id.StartsWith("KTS-");
        if (isTrinkwasser)
        {
            gewerke.Add(TrinkwasserGewerk.Gewerk);
        }
        var isAbwasser = new AbwasserTeilstreckenTypToBauteilIdMapper().IsRohrFolgeSymbolId(produktfolgenGruppe.Id) || produktfolgenGruppe.Id == Dämmung.AbwasserDämmungsSymbolId || produktfolgenGruppe.Id == "AW-ANSCHLUSSVERSCHRAUBUNGEN";
        if (isAbwasser)
        {
            gewerke.Add(AbwasserGewerk.Gewerk);
        }
        var isHeizung = new HeizungsTeilstreckenTypToBauteilIdMapper().IsRohrFolgeSymbolId(produktfolgenGruppe.Id) || produktfolgenGruppe.Id == Dämmung.HeizungsDämmungsSymbolId || produktfolgenGruppe.Id == "HZ-ANSCHLUSSVERSCHRAUBUNGEN";
        if (isHeizung)
        {
            gewerke.Add(HeizungsGewerk.Gewerk);
        }
        var isBauteilProduktFolgenGruppeProGewerk = true;
        ObservableCollection<ProduktFolgeViewModel> aktivesProduktfolgeViewModel = null;
        if (!bauteilViewModels.TryGetValue(produktfolgenGruppe.Id, out bauteile))
        {
            // Groups that belong to no single trade are backed by a library component, whose name
            // becomes the display name and whose symbol layers decide the allowed trades.
            if (!isTrinkwasser && !isAbwasser && !isHeizung)
            {
                var component = _bauteilRepository.GetComponent(new ComponentId(produktfolgenGruppe.Id));
                if (component.Symbol == null)
                {
                    // A component without a symbol is allowed in every available trade.
                    gewerke = AvailableGewerke.ToList();
                }
                else
                {
                    // Each symbol layer id is mapped to its registered logical layer and then to
                    // the available trade whose OldId matches that layer's Gewerk id. Unmatched
                    // layers produce null entries, and Distinct collapses the duplicates.
                    // SingleOrDefault throws if two registered layers or two trades match the same
                    // value.
                    gewerke = component.Symbol.Layers
                        .Select(l => AvailableGewerke.SingleOrDefault(g => g.OldId == LogicalLayers.Instance.RegisteredLayers.SingleOrDefault(ll => ll.TalrovelID.ToString() == l)?.GewerkId.ToString()))
                        .Distinct()
                        .ToList();
                }
                bauteile = new BauteilViewModel(produktfolgenGruppe, component.Name, produktfolgenGruppe.Id, gewerke);
            }
            else
            {
                bauteile = new BauteilViewModel(produktfolgenGruppe, produktfolgenGruppe.Id, produktfolgenGruppe.Id, gewerke);
            }
        }
        else
        {
            // Later occurrences start out sharing the first registered collection, so
            // trade-specific groups show the same view models in every Gewerk.
            aktivesProduktfolgeViewModel = bauteile.VerfügbareProduktFolgeViewModels.Values.First();
            if (!isTrinkwasser && !isHeizung && !isAbwasser)
            {
                // For library components, the component's product information decides whether each
                // Gewerk gets its own set of sequence view models.
                isBauteilProduktFolgenGruppeProGewerk = _bauteilRepository.GetComponent(new ComponentId(produktfolgenGruppe.Id)).ComponentProductInformation.HatProduktfolgenGruppeProGewerk;
            }
            else
            {
                isBauteilProduktFolgenGruppeProGewerk = false;
            }
        }
        if (isBauteilProduktFolgenGruppeProGewerk)
        {
            // Reads this symbol's group for the given Gewerk from the repository again and wraps
            // each of its sequences; the group object passed in is still what gets stored in
            // VerfügbareProduktfolgenGruppen below.
            var pfgg = ProductData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppe(bauteile.SymbolId, gewerkId);
            aktivesProduktfolgeViewModel = new ObservableCollection<ProduktFolgeViewModel>(pfgg.Produktfolgen.Select(produktfolge => CreateProduktFolgeViewModel(bauteile, produktfolge)));
        }
        // Only the first Gewerk registered for a component sets the active collection here;
        // UpdateBauteilViewModelsOfSelectedGewerk switches it later.
        if (!bauteile.VerfügbareProduktFolgeViewModels.Any())
        {
            bauteile.AktiveProduktFolgeViewModels = aktivesProduktfolgeViewModel;
        }
        bauteile.VerfügbareProduktfolgenGruppen[gewerkId] = produktfolgenGruppe;
        bauteile.VerfügbareProduktFolgeViewModels[gewerkId] = aktivesProduktfolgeViewModel;
        bauteilViewModels[produktfolgenGruppe.Id] = bauteile;
    }

    private ProduktFolgeViewModel CreateProduktFolgeViewModel(BauteilViewModel bauteilViewModel, Produktfolge produktfolge)
    {
        // The sequence view model is created before its article view models because each article
        // view model is given its parent.
        var vm = new ProduktFolgeViewModel
        {
            Produktfolge = produktfolge,
            BauteilViewModel = bauteilViewModel
        };
        vm.ArtikelViewModels = CreateArtikelViewModels(vm, produktfolge);
        return vm;
    }

    private ObservableCollection<ArtikelViewModel> CreateArtikelViewModels(ProduktFolgeViewModel produktFolgeViewModel, Produktfolge produktfolge)
    {
        return new ObservableCollection<ArtikelViewModel>(produktfolge.Produkte.Select(p => CreateArtikelViewModel(produktFolgeViewModel, p)).ToList());
    }

    /// <summary>
    /// Looks up the article and, when the link carries a non-empty manufacturer id, the
    /// manufacturer. The display name joins both short texts with no separator, and a link with no
    /// article gets a "not found" text that includes the link.
    /// </summary>
    public ArtikelViewModel CreateArtikelViewModel(ProduktFolgeViewModel produktFolgeViewModel, ProduktfolgeItem produktfolgeItem)
    {
        var article = MaterialRepository.TryGetArticle(produktfolgeItem.DatanormLink.ToArticleLink());
        var manufacturer = string.IsNullOrEmpty(produktfolgeItem.DatanormLink.HerstellerId) ? null : ManufacturerRepository.TryGetManufacturer(produktfolgeItem.DatanormLink.HerstellerId);
        return new ArtikelViewModel(produktfolgeItem, produktFolgeViewModel, this)
        {
            DatanormLink = produktfolgeItem.DatanormLink,
            Hersteller = manufacturer?.Name,
            DisplayName = article != null ? article.ShortText1 + article.ShortText2 : $"DatanormLink {produktfolgeItem.DatanormLink} nicht gefunden"
        };
    }

    /// <summary>
    /// Appends an empty item to the selected sequence's model and fills in the link, so a sequence
    /// must be selected. The returned view model is not added to ArtikelViewModels here, and
    /// nothing is saved.
    /// </summary>
    public ArtikelViewModel AddAndCreateArtikelViewModel(DatanormLink datanormLink)
    {
        var neuesProduktfolgeItem = CreateAndAddProduktfolgeItem(SelectedProduktFolgeViewModel.Produktfolge);
        neuesProduktfolgeItem.DatanormLink = datanormLink;
        return CreateArtikelViewModel(SelectedProduktFolgeViewModel, neuesProduktfolgeItem);
    }

    private ProduktfolgeItem CreateAndAddProduktfolgeItem(Produktfolge produktfolge)
    {
        var neuesProduktfolgeItem = new ProduktfolgeItem();
        produktfolge.Produkte.Add(neuesProduktfolgeItem);
        return neuesProduktfolgeItem;
    }

    public bool IsNewProduktfolgeButtonEnabled => SelectedBauteilViewModel != null;

    public ObservableCollection<ArtikelViewModel> SelectedArtikelViewModels => SelectedProduktFolgeViewModel?.ArtikelViewModels;

    /// <summary>
    /// A new selection first refreshes SelectedArtikel and then notifies every property, which also
    /// updates IsShowConnectableFittingsEnabled.
    /// </summary>
    public ArtikelViewModel SelectedArtikelViewModel
    {
        get => _selectedArtikelViewModel;
        set
        {
            if (_selectedArtikelViewModel != value)
            {
                _selectedArtikelViewModel = value;
                AktualisiereDatanormView();
                OnPropertyChanged(string.Empty);
            }
        }
    }

    public IProdukt[] VdiItems => _vdiItems;

    /// <summary>
    /// The filter query is built lazily and cached, and it is evaluated again on every enumeration.
    /// </summary>
    public IEnumerable<IProdukt> SelectedVdiItems
    {
        get
        {
            return _selectedVdiItems ?? (_selectedVdiItems = _vdiItems?.Where(p => p.Blattnummer == _selectedBlatt));
        }
    }

    public IEnumerable<FacetErgebnisViewModel> FacetErgebnisViewModels
    {
        get => _facetErgebnisViewModel;
        set
        {
            if (_facetErgebnisViewModel != value)
            {
                _facetErgebnisViewModel = value;
                OnPropertyChanged(nameof(FacetErgebnisViewModels));
            }
        }
    }

    /// <summary>
    /// Components cannot be deleted and get a message, nothing selected returns false, and an empty
    /// sequence is deleted without asking. A sequence that has articles needs the OK button in the
    /// confirmation.
    /// </summary>
    public bool CanDeleteSelectedProduktFolge()
    {
        if (SelectedItem is BauteilViewModel)
        {
            MessageBox.Show("Ein Bauteil kann nicht gelöscht werden.");
            return false;
        }
        if (SelectedProduktFolgeViewModel == null)
        {
            return false;
        }
        if (!SelectedProduktFolgeViewModel.ArtikelViewModels.Any())
        {
            return true;
        }
        return MessageBox.Show("Produktfolge wirklich löschen?", "Frage", MessageBoxButtons.OKCancel) != DialogResult.Cancel;
    }

    /// <summary>
    /// Meant to run only after CanDeleteSelectedProduktFolge returned true, since it dereferences
    /// the selected sequence. It removes both the model and the view model and then saves the
    /// group, but SelectedItem keeps pointing at the removed view model.
    /// </summary>
    public void DeleteSelectedProduktFolge()
    {
        var gruppe = SelectedBauteilViewModel.AktiveProduktfolgenGruppe;
        gruppe.Produktfolgen.Remove(SelectedProduktFolgeViewModel.Produktfolge);
        SelectedProduktFolgeViewModel.BauteilViewModel.AktiveProduktFolgeViewModels.Remove(SelectedProduktFolgeViewModel);
        ProductData.GewerksProduktfolgenGruppenRepository.SaveProduktfolgenGruppe(gruppe, SelectedGewerk.Id);
    }

    /// <summary>
    /// The order matters: the sheet is chosen first so the filtered VDI list can be built once the
    /// items have loaded. Setting SelectedGewerk already runs a filter pass while
    /// _alleBauteilViewModels is still null, which yields an empty list, so the pass is repeated
    /// after the view models are built. The cancel button is disabled so loading always runs to its
    /// end.
    /// </summary>
    public async void Initialize()
    {
        _progressIndicator.IsCancelButtonEnabled = false;
        using (_progressIndicator.Show("Daten laden..."))
        {
            _selectedBlatt = AvailableBlätter.First();
            await Task.WhenAll(
                Task.Run(InitializeVdiItems)
            );
            OnPropertyChanged(nameof(SelectedVdiItems));
            OnPropertyChanged(nameof(SelectedBlatt));
            SelectedGewerk = _gewerkController.AktivesGewerk;
            _alleBauteilViewModels = CreateBauteilViewModels().ToArray();
            UpdateBauteilViewModelsOfSelectedGewerk();
            IsValidationEnabled = true;
        }
    }

    private void InitializeVdiItems()
    {
        _vdiItems = ProductData.TechnischeDatenRepository.GetAlleProdukte<IProdukt>().ToArray();
    }

    /// <summary>
    /// Iterates over all trades in Gewerk.Gewerke, not only AvailableGewerke, merging their groups
    /// by id, and sorts the merged components by display name.
    /// </summary>
    private IEnumerable<BauteilViewModel> CreateBauteilViewModels()
    {
        var bauteilViewModels = new Dictionary<string, BauteilViewModel>();
        foreach (var gewerk in Gewerk.Gewerke)
        {
            foreach (var produktfolgenGruppe in ProductData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppen(gewerk.Id))
            {
                AddBauteilViewModel(bauteilViewModels, produktfolgenGruppe, gewerk.Id);
            }
        }
        return bauteilViewModels.Values.OrderBy(g => g.DisplayName);
    }

    private void AktualisiereDatanormView()
    {
        var artikel = GetSelectedArtikel();
        // SelectedArtikel becomes null when no article view model is selected or when its link
        // finds no article.
        SelectedArtikel = artikel?.ArticleLink;
    }

    public IArticle GetSelectedArtikel()
    {
        if (SelectedArtikelViewModel == null)
        {
            return null;
        }
        return MaterialRepository.TryGetArticle(SelectedArtikelViewModel.DatanormLink.ToArticleLink());
    }

    public void SaveProduktfolgenGruppe(ProduktfolgenGruppe produktfolgenGruppe)
    {
        ProductData.GewerksProduktfolgenGruppenRepository.SaveProduktfolgenGruppe(produktfolgenGruppe, SelectedGewerk.Id);
    }

    /// <summary>
    /// Removes the items from the selected sequence's model and saves the active group, but leaves
    /// the view models in ArtikelViewModels for the caller to handle.
    /// </summary>
    public void DeleteArtikelViewModels(IEnumerable<ArtikelViewModel> artikelViewModels)
    {
        foreach (var artikelViewModel in artikelViewModels)
        {
            SelectedProduktFolgeViewModel.Produktfolge.Remove(artikelViewModel.ProduktfolgeItem);
        }
        ProductData.GewerksProduktfolgenGruppenRepository.SaveProduktfolgenGruppe(SelectedBauteilViewModel.AktiveProduktfolgenGruppe, SelectedGewerk.Id);
    }

    public bool CanRenameActiveProduktfolge(ProduktFolgeViewModel changedProduktFolgeViewModel)
    {
        // A new name must be non-empty and must differ from every other active sequence of the
        // same component; the edited view model is excluded so that an unchanged name passes.
        return !string.IsNullOrEmpty(changedProduktFolgeViewModel.DisplayName) && SelectedBauteilViewModel.AktiveProduktFolgeViewModels.Except(new[]
        {
            changedProduktFolgeViewModel
        }).All(p => p.DisplayName != changedProduktFolgeViewModel.DisplayName);
    }

    public bool IsTreeNodeEditable => SelectedItem is ProduktFolgeViewModel;

    /// <summary>
    /// Built once and cached; Initialize selects the first entry as the starting sheet.
    /// </summary>
    public IEnumerable<int> AvailableBlätter
    {
        get
        {
            // These are the selectable sheet numbers, compared against each product's
            // Blattnummer.
            return _availableBlätter ?? (_availableBlätter = new[]
            {
                2, 4, 17, 20, 29, 32, 38, 40, 43, 44, 45,
                1000
            });
        }
    }

    public int SelectedBlatt
    {
        get => _selectedBlatt;
        set
        {
            // Clearing the cache makes the next SelectedVdiItems read rebuild the filter for the
            // new sheet; the setter itself does not raise a change for SelectedBlatt.
            if (value != _selectedBlatt)
            {
                _selectedBlatt = value;
                _selectedVdiItems = null;
                OnPropertyChanged(nameof(SelectedVdiItems));
            }
        }
    }

    public bool IsValidationEnabled
    {
        get => _isValidationEnabled;
        // The setter is private, so only the validation runs and Initialize toggle it.
        private set
        {
            if (value != _isValidationEnabled)
            {
                _isValidationEnabled = value;
                OnPropertyChanged("IsValidationEnabled");
            }
        }
    }

    public IEnumerable<IGewerk> AvailableGewerke
    {
        get
        {
            // Keeps only the drinking-water, wastewater and heating trades from the controller's
            // list and returns a new array on every access.
            return _gewerkController.VerfügbareGewerke.Where(b => b.Id == TrinkwasserGewerk.Gewerk.Id || b.Id == AbwasserGewerk.Gewerk.Id || b.Id == HeizungsGewerk.Gewerk.Id).ToArray();
        }
    }

    public IGewerk SelectedGewerk
    {
        get => _selectedGewerk;
        set
        {
            // The list is refreshed before the change is raised, so bindings see the new component
            // list together with the new Gewerk. A null value is not handled, since the refresh
            // reads its Id.
            if (value != _selectedGewerk)
            {
                _selectedGewerk = value;
                UpdateBauteilViewModelsOfSelectedGewerk();
                OnPropertyChanged(nameof(SelectedGewerk));
            }
        }
    }

    /// <summary>
    /// For each component allowed in the selected Gewerk, activates the group and view models
    /// registered under that Gewerk, or the first registered ones when there are none for it.
    /// Before Initialize has built the components the result is an empty array.
    /// </summary>
    private void UpdateBauteilViewModelsOfSelectedGewerk()
    {
        var bauteilViewModels = (_alleBauteilViewModels?.Where(bvm => bvm.AllowedGewerke.Contains(SelectedGewerk)))?.ToArray() ?? new BauteilViewModel[0];
        var gewerkId = SelectedGewerk.Id;
        foreach (var bvm in bauteilViewModels)
        {
            if (!bvm.VerfügbareProduktfolgenGruppen.TryGetValue(gewerkId, out var activeProduktfolgenGruppe))
            {
                activeProduktfolgenGruppe = bvm.VerfügbareProduktfolgenGruppen.Values.FirstOrDefault();
            }
            bvm.AktiveProduktfolgenGruppe = activeProduktfolgenGruppe;
            if (!bvm.VerfügbareProduktFolgeViewModels.TryGetValue(gewerkId, out var activeProduktfolgeViewModel))
            {
                activeProduktfolgeViewModel = bvm.VerfügbareProduktFolgeViewModels.Values.FirstOrDefault();
            }
            bvm.AktiveProduktFolgeViewModels = activeProduktfolgeViewModel;
        }
        BauteilViewModels = bauteilViewModels;
    }

    public ICommand ShowConnectableFittingsCommand { get; set; }

    public bool IsShowConnectableFittingsEnabled => SelectedArtikelViewModel != null;

    public IMaterialRepository MaterialRepository { get; }

    public IManufacturerRepository ManufacturerRepository { get; }

    public IUnfilteredProductData ProductData { get; }

    /// <summary>
    /// Read from the configuration repository on every access rather than cached.
    /// </summary>
    public ProductInformationSource ProductInformationSource => _configurationDataRepository.GetObject<EngineSettings>(null).ProductInformationSource;

    public ArticleLink SelectedArtikel
    {
        get => _selectedArtikel;
        set
        {
            if (_selectedArtikel != value)
            {
                _selectedArtikel = value;
                OnPropertyChanged(nameof(SelectedArtikel));
            }
        }
    }

    /// <summary>
    /// Clears all compatibility marks, then marks each other article in the selected sequence whose
    /// technical data has at least one connection compatible with any connection of the selected
    /// article. A sequence and an article must be selected, and technical data must exist for their
    /// links.
    /// </summary>
    private void ShowConnectableFittings()
    {
        foreach (var artikelViewModel in SelectedProduktFolgeViewModel.ArtikelViewModels)
        {
            artikelViewModel.Kampatibel = string.Empty;
        }
        var produktfolgeItem = SelectedArtikelViewModel;
        var produkt = ProductData.TechnischeDatenRepository.GetProdukt<IProdukt>(produktfolgeItem.ProduktfolgeItem.DatanormLink);
        var anschlüsseSelectedProdukt = GetAnschlüsse(produkt);
        foreach (var artikelViewModel in SelectedProduktFolgeViewModel.ArtikelViewModels.Except(new []{SelectedArtikelViewModel}))
        {
            var pf = ProductData.TechnischeDatenRepository.GetProdukt<IProdukt>(artikelViewModel.ProduktfolgeItem.DatanormLink);
            // Only the other article's connection is null-tested before the compatibility service
            // is called.
            if (GetAnschlüsse(pf).Any(a => anschlüsseSelectedProdukt.Any(asp => a != null && _productServices.AnschlussKompatibilitätsService.IsCompatibleTo(asp, a, false, true))))
            {
                artikelViewModel.Kampatibel = "kompatibel";
            }
        }
    }

    private IGeometrieAnschlussDaten[] GetAnschlüsse(IProdukt produkt)
    {
        // Reflects over the product's public properties that are declared exactly as
        // IGeometrieAnschlussDaten, which excludes those declared with a derived type. Distinct
        // merges repeated references, and unset properties leave a single null in the result.
        return produkt.GetType().GetProperties().Where(p => p.PropertyType == typeof(IGeometrieAnschlussDaten)).Select(p => p.GetValue(produkt) as IGeometrieAnschlussDaten).Distinct().ToArray();
    }
}
