/*
 * Updates a manufacturer's prices from a Datanorm price file the user picks. GetUserInput asks for
 * the file and the manufacturer and stores both in fields. ExecuteNonInteractive passes them to
 * PreisImportFilter.ImportFile and keeps the returned count. ShowResults then reports that count
 * in a message box. Both later calls depend on those fields, so GetUserInput must run first and
 * return true.
 */
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Core.Datanorm.Services.Import.Datanorm5;
using Talrovel.Core.HerstellerLibrary.Model;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.CommandModel;
using Microsoft.Win32;
using System.Windows;

namespace Talrovel.Studio.Partslist.Commands;

[Talrovel.Studio.Engine.CommandModel.CommandRegistration("UpdateDatanormPrices")]
public class UpdateDatanormPricesCommand : StudioCommand
{
    private readonly IUnfilteredProductData _productData;
    private readonly PreisImportFilter _preisImportFilter;
    private readonly ISelectionDialog _selectionDialog;
    private int _updateCounter;
    private string? _fileName;
    private HerstellerInfo? _selectedHersteller;

    public UpdateDatanormPricesCommand(IUnfilteredProductData productData,
        ISelectionDialog selectionDialog, PreisImportFilter preisImportFilter)
    {
        _productData = productData;
        _selectionDialog = selectionDialog;
        _preisImportFilter = preisImportFilter;
        IsExecutedAsync = true;
    }

    public override void ExecuteNonInteractive()
    {
        // The null-forgiving operators rely on a successful GetUserInput, and the returned count
        // of updated prices is kept for ShowResults.
        _updateCounter = _preisImportFilter.ImportFile(_fileName!,
            _selectedHersteller!.HerstellerId);
    }

    public override bool GetUserInput()
    {
        OpenFileDialog openFileDialog =
            new OpenFileDialog { Title = "Datanorm Preise einlesen" };
        // ShowDialog returns bool?, so both false and null (cancelled or closed) abort the
        // command.
        if (openFileDialog.ShowDialog() != true)
        {
            return false;
        }

        _fileName = openFileDialog.FileName;
        _selectedHersteller = _selectionDialog.SelectSingle(
            _productData.HerstellerRepository.HerstellerListe,
            "Bitte den zugehörigen Hersteller auswählen:");

        // A null selection aborts the command, leaving _fileName set but unused.
        return _selectedHersteller != null;
    }

    public override void ShowResults()
    {
        MessageBox.Show(string.Format("{0} Preise des Herstellers {1} erfolgreich aktualisiert.",
            _updateCounter, _selectedHersteller!.Name));
    }
}
