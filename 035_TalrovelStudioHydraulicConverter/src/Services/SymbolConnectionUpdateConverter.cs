/*
 * Converts drawings last edited with an application version below 3.0. It exchanges mapped
 * symbols, refreshes the symbol graphics and then renames the connections of heating symbols.
 */
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Cad.Services.RohrnetzOptimierung.Rules;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    /// <summary>
    /// HydraulicDocumentConverter der die Namen der Symbolanschlüsse aktualisiert und bestimmt wird, ob alte Daten vorhanden sind
    /// </summary>
    public class SymbolConnectionUpdateConverter : IHydraulicDocumentConverter
    {
        private readonly SymbolConnectionUpdateService _symbolConnectionUpdateService;
        private readonly SymbolExchangeService _symbolExchangeService;

        public SymbolConnectionUpdateConverter(SymbolConnectionUpdateService symbolConnectionUpdateService, SymbolExchangeService symbolExchangeService)
        {
            _symbolConnectionUpdateService = symbolConnectionUpdateService;
            _symbolExchangeService = symbolExchangeService;
        }

        public bool CanConvert(IDwgDocument dwgDocument)
        {
            var convertedFromVersion = dwgDocument.DocumentProperties.LastEditedApplicationVersion;
            // A document with no recorded version is never converted. For example 2.3 converts,
            // while 3.0 and anything later do not.
            return convertedFromVersion != null && convertedFromVersion < new System.Version(3, 0);
        }

        public void Execute(IDwgDocument dwgDocument)
        {
            // The mapping file name is passed to the exchange service as it is. Connection
            // renaming runs last, after the symbols have been exchanged and their graphics
            // updated.
            _symbolExchangeService.ExchangeMappedSymbols("blockupdate23.xml");
            _symbolExchangeService.UpdateSymbolGraphics();
            _symbolConnectionUpdateService.Execute(dwgDocument.CadDocument);
        }
    }
}
