/*
 * Hidden command that writes a text report on library components whose symbol lies on layer KW, WW
 * or ZK and has no component with the same Id in the repository. It then looks up a product
 * sequence group under "Trinkwasser" for each of those components. The three injected services are
 * only read. ExecuteNonInteractive filters the library, builds the missing lists and writes both
 * sections to a file on the desktop. It opens that file with notepad.exe only after the writer has
 * been closed.
 */
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System;
namespace Talrovel.Studio.Hydraulic.Erfassung.Commands.Hidden
{
    [CommandRegistration("CheckSymbolMappingsCommand", Hidden = true)]
    public class CheckSymbolMappingsCommand : StudioCommand
    {
        private readonly IUnfilteredProductData _productData;
        private readonly IComponentRepository _bauteilRepository;
        private readonly IBauteilLibrary _bauteilLibrary;

        public CheckSymbolMappingsCommand(IBauteilLibrary bauteilLibrary, IUnfilteredProductData productData, IComponentRepository bauteilRepository)
        {
            _bauteilLibrary = bauteilLibrary;
            _productData = productData;
            _bauteilRepository = bauteilRepository;
        }

        public override void ExecuteNonInteractive()
        {
            var pwLayers = new[] {"KW", "WW", "ZK"};
            string[] ignoredSymbolIds =
            {
                "RINGLEITUNGSUNTERBRE",
                "WINKEL2X45",
                "BATTERIEVENTILVERTEI",
                "BATTERIEVENTILVERTEI_KLEIN",
                "ENDKAPPEFUERVERTEILE",
                "VERTEILER",
                "VERTEILERABSPERRUNG",
                "VERTEILERABSPERRUNG_KLEIN",
                "VERTEILER_KLEIN",
                "HOSENROHR",
                "BYPASS",
                "KREUZECK"
            };
            // A component is kept when at least one of its symbol layers is in pwLayers and its Id
            // text is not in ignoredSymbolIds; the ignore test sits inside Any, so an ignored Id
            // is dropped whatever its layers are.
            var pwSymbols =
                _bauteilLibrary.Bauteile.Where(
                    s => s.Symbol.Layers.Any(layer => pwLayers.Contains(layer) && !ignoredSymbolIds.Contains(s.Id.ToString()))).ToArray();

            // Every repository component is compared with every symbol, so the cost grows with
            // both counts; a symbol stays in the list when no component shares its Id.
            var missingSymbolMappings =
                pwSymbols.Where(symbol => _bauteilRepository.Components.All(s => s.Id != symbol.Id)).ToArray();
            // Uses the same Id test as missingSymbolMappings, so both report sections start from
            // the same symbols.
            var missingProductFollows =
                pwSymbols.Where(symbol => _bauteilRepository.Components.All(s => s.Id != symbol.Id)).ToArray();

            var desktopPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "CheckSymbolMappingsResult.txt");
            // StreamWriter replaces any earlier report at this path; the using block flushes and
            // closes it before Process.Start opens it.
            using (TextWriter textWriter = new StreamWriter(desktopPath))
            {
                textWriter.WriteLine("Fehlende SymbolMappings:\r\n");
                foreach (var symbol in missingSymbolMappings)
                {
                    textWriter.WriteLine("Symbol: {0} / {1}", symbol.Id, symbol.Name);
                }
                textWriter.WriteLine("\r\nFehlende Produktfolgen:\r\n");
                foreach (var symbol in missingProductFollows)
                {
                    // An exception from the lookup or from reading Produktfolgen is written as an
                    // Exception line for that symbol, and the loop goes on with the next one.
                    try
                    {
                        var produktfolgenGruppe =
                        _productData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppe(
                            symbol.Id.ToString(), "Trinkwasser");

                        // Holds a bool, not a count: true when the group has at least one
                        // Produktfolge.
                        var produktfolgeCount = produktfolgenGruppe.Produktfolgen.Any();
                        if (!produktfolgeCount)
                        {
                            textWriter.WriteLine("Keine Produktfolge Symbol: {0} / {1}", symbol.Id, symbol.Name);
                        }
                    }
                    catch (Exception)
                    {
                        textWriter.WriteLine("Exception Symbol: {0} / {1}", symbol.Id, symbol.Name);
                    }
                   
                }
            }

            Process.Start("notepad.exe", desktopPath);
        }
    }
}
