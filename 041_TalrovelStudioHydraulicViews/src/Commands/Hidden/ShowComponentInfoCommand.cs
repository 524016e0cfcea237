/*
 * Dumps every component in the injected IComponentRepository to a tab-separated SymbolInfo.txt on
 * the user's desktop and opens it in Notepad. ExecuteNonInteractive builds one SymbolInfo per
 * component and gathers each property name into _propertyKeys in first-seen order.
 * SymbolInfoToTextFile then writes a header plus one row per component, using _propertyKeys as the
 * shared column set, so it has to run after the collection pass.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Hidden
{
    [CommandRegistration("ShowComponentInfo", Hidden = true)]
    internal class ShowComponentInfoCommand : CadEntityCommand
    {
        /// <summary>
        /// Holds the union of property names over all components, in first-seen order; these names
        /// form the extra columns after the four fixed ones.
        /// </summary>
        private readonly List<string> _propertyKeys;
        private readonly IComponentRepository _bauteilRepository;
        private IEnumerable<SymbolInfo> _symbolInfos;

        public ShowComponentInfoCommand(IComponentRepository bauteilRepository)
        {
            _bauteilRepository = bauteilRepository;
            _propertyKeys = new List<string>();
        }

        public override void ExecuteNonInteractive()
        {
            var symbols = new List<SymbolInfo>();
            foreach (var bauteil in _bauteilRepository.Components)
            {
                // Categories are joined with ';' so that they fit into one tab-separated cell.
                var symbol = new SymbolInfo
                {
                    SymbolId = bauteil.Id.ToString(),
                    ProduktKategorie = string.Join(";",bauteil.ComponentProductInformation.GetKategorien())
                };

                foreach (var prop in bauteil.ComponentData.Properties)
                {
                    var name = prop.Name;
                    var value = prop.Value;

                    if (!_propertyKeys.Contains(name))
                        _propertyKeys.Add(name);
                    // Dictionary.Add throws ArgumentException if one component lists the same
                    // property name twice.
                    symbol.PropertiesDict.Add(name, value);
                }
                symbols.Add(symbol);
            }
            _symbolInfos = symbols;
            SymbolInfoToTextFile();
        }

        private void SymbolInfoToTextFile()
        {
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "SymbolInfo.txt");
            TextWriter tw = new StreamWriter(path);

            // There are four fixed columns; ObjektModelTyp and VDI Art/Typ are left empty in every
            // row.
            var header = $"{"SymbolId"}\t{"ObjektModelTyp"}\t{"ProduktKategorie"}\t{"VDI Art/Typ"}";

            foreach (var propertyKey in _propertyKeys)
            {
                header += $"\t{propertyKey}";
            }
            tw.WriteLine(header);

            foreach (var symbol in _symbolInfos)
            {
                // Two consecutive tabs leave ObjektModelTyp empty, and the trailing tab leaves VDI
                // Art/Typ empty; each property column below then adds its own leading tab. For
                // example, keys [A, B] and a symbol with only B=5 give the cells id, empty,
                // category, empty, empty, 5.
                var line = $"{symbol.SymbolId}\t\t{symbol.ProduktKategorie}\t";

                foreach (var propertyKey in _propertyKeys)
                {
                    line += "\t";
                    //ind symbol eigenschaften weil nicht jeder sie hat!
                    if (symbol.PropertiesDict.TryGetValue(propertyKey, out var value))
                    {
                        line += value;
                    }
                }
                tw.WriteLine(line);
            }
            // Closing flushes the writer before Notepad opens the file.
            tw.Close();


            Process.Start("notepad.exe", path);
        }

        internal class SymbolInfo
        {
            public string SymbolId;
            public readonly Dictionary<string, string> PropertiesDict;
            public string ProduktKategorie;

            public SymbolInfo()
            {
                PropertiesDict = new Dictionary<string, string>();
            }
        }
    }
}
