/*
 * Adapts an automatic throttle valve record to IDrosselArmaturAutomatisch by pairing the base
 * valve data with extension data looked up by article number. The matching design range
 * (AuslegungsBereich) is found once, mapped with AutoMapper and cached. Its Function text becomes
 * the body of a C# method that is compiled at runtime into an ICharacteristic class. That instance
 * is cached and turns any adjustment into a data series, and Kennlinie uses the range's
 * DefaultAdjustment. A missing range, a missing function or a failed compilation raises an
 * exception at first use rather than in the constructor.
 */
using AutoMapper;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.VDIErweiterungen.Model.Blatt17;
using DataNormModels = Talrovel.VDIErweiterungen.Model.Blatt17;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class DrosselArmaturAutomatischAdapter : DrosselArmaturAdapter, IDrosselArmaturAutomatisch
    {
        /// <summary>
        /// Extension data whose AuslegungsBereiche list is searched by this article's ArtikelId.
        /// </summary>
        private readonly Blatt17ErweiterungsDaten _vorlaufDaten;
        private DatenReihe _kennlinie;
        private IAuslegungsBereich _auslegungsBereich;
        /// <summary>
        /// Set only when CompileCharacteristic succeeds, so a failed compilation is attempted again
        /// on the next call.
        /// </summary>
        private ICharacteristic _characteristic;

        static DrosselArmaturAutomatischAdapter()
        {
            // Registers the mapping once, before any instance calls Mapper.Map in
            // GetAuslegungsBereich.
            Mapper.CreateMap<DataNormModels.AuslegungsBereich, AuslegungsBereich>();
        }

        public DrosselArmaturAutomatischAdapter(DatanormLink datanormLink,
            VentilGrunddaten bauteildaten,
            Blatt17ErweiterungsDaten vorlaufDaten,
            string hersteller) : base(datanormLink, bauteildaten, hersteller)
        {
            _vorlaufDaten = vorlaufDaten;
        }

        /// <summary>
        /// Resolved lazily, so a missing range only shows up as MissingDataException on first
        /// access.
        /// </summary>
        public virtual IAuslegungsBereich AuslegungsBereich => _auslegungsBereich ??
                                                               (_auslegungsBereich = GetAuslegungsBereich(DatanormLink));

        /// <summary>
        /// Only the curve at the default adjustment is cached; other adjustments are computed anew
        /// on each GetSimulationsKennlinie call.
        /// </summary>
        public DatenReihe Kennlinie => _kennlinie ?? (_kennlinie = GetSimulationsKennlinie(AuslegungsBereich.DefaultAdjustment));

        public KvWert GetMaxKvWert()
        {
            // A missing maximum counts as unbounded (infinite m³/h).
            return AuslegungsBereich.KvWertMax ?? KvWert.FromM3ProH(double.PositiveInfinity);
        }

        public KvWert GetMinKvWert()
        {
            // A missing minimum counts as 0 m³/h.
            return AuslegungsBereich.KvWertMin ?? KvWert.FromM3ProH(0);
        }

        public DatenReihe GetSimulationsKennlinie(double adjustment)
        {
            if(_characteristic == null)
                CompileCharacteristic();

            return _characteristic?.CreateDatenReihe(adjustment);
        }

        private void CompileCharacteristic()
        {
            if (AuslegungsBereich.Function == null)
                throw new InvalidProductDataException(DitaText.KeineKennlinieFuerThermischesVentil(Beschreibung));

            // Function is inserted verbatim as the method body, so it must be C# statements that
            // return a DatenReihe and may use the adjustment parameter. For example, "return x;"
            // yields CreateDatenReihe(double adjustment) { return x; }. The braces are doubled
            // only because of string.Format.
            var code = string.Format(
                @"using System;using Talrovel.Common.Physics.Kennlinien;using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17;" +
                "public class Characteristic : ICharacteristic {{ public DatenReihe CreateDatenReihe(double adjustment) {{ {0} }} }}",
                AuslegungsBereich.Function);

            var compilerParams = new CompilerParameters{GenerateExecutable = false, GenerateInMemory = true};
            // The executing assembly supplies the Adapters.Blatt17 namespace, and
            // Talrovel.Common.Physics.dll is taken from the same directory for the Kennlinien
            // types the generated using directives name.
            compilerParams.ReferencedAssemblies.Add(Assembly.GetExecutingAssembly().Location);
            compilerParams.ReferencedAssemblies.Add("netstandard.dll");
            compilerParams.ReferencedAssemblies.Add("System.dll");
            compilerParams.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Talrovel.Common.Physics.dll"));

            var compiler = new Microsoft.CSharp.CSharpCodeProvider();
            var compilerResults = compiler.CompileAssemblyFromSource(compilerParams, code);
            // Every entry in Errors, warnings included, aborts the compilation, and all entries
            // are joined with newlines into the exception text.
            if (compilerResults.Errors.Count > 0)
            {
                var errors = "";
                foreach (CompilerError ce in compilerResults.Errors)
                    errors = string.Format("{0}\n{1}", errors, ce);
                throw new InvalidProductDataException(DitaText.KennlinieKonnteNichtErzeugtWerden(Beschreibung, errors));
            }

            var assembly = compilerResults.CompiledAssembly;
            var types = assembly.GetExportedTypes();
            // The generated source declares a single public type, so types[0] is Characteristic;
            // the interface is matched by name only.
            if (types.Length > 0 && types[0].GetInterface(typeof(ICharacteristic).Name) != null)
            {
                _characteristic = (ICharacteristic)assembly.CreateInstance(types[0].FullName);
            }
            else
            {
                throw new InvalidProductDataException(DitaText.KennlinieKonnteNichtErzeugtWerden(Beschreibung, "Unbekannter Fehler."));
            }
        }

        private IAuslegungsBereich GetAuslegungsBereich(DatanormLink datanormLink)
        {
            // SingleOrDefault throws InvalidOperationException if two ranges share the article
            // number; if none matches, MissingDataException is thrown.
            var result =
                _vorlaufDaten.AuslegungsBereiche.SingleOrDefault(
                    a => datanormLink.ArtikelId == a.ArtikelNummer);
            if (result == null)
                throw new MissingDataException(Beschreibung, "AuslegungsBereich");

            return Mapper.Map<AuslegungsBereich>(result);
        }
    }
}
