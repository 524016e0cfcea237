/*
 * Loads a VDI 3805 data file and checks the products built from it, returning readable error
 * messages instead of throwing. Each public entry point loads the file itself through
 * CreateVdi3805Library. The loader picks encrypted or plain loading by file extension and writes
 * load errors to the console. Article-number records are grouped per Datanorm number and handed to
 * VdiLibraryProvider to build products. Every product is then walked by reflection, checking
 * required and enum properties and descending into connection data and collections. Some
 * properties of listed articles are skipped via DatanormLinksWithPropertiesToIgnore.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805;
using Talrovel.VDI3805.Blatt01;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Talrovel.Core.Produktdaten.Repository.Services.Validation
{
    public class VdiValidationService
    {
        private readonly VdiLibraryProvider _vdiLibraryProvider;
        private readonly IProgressIndicator _progressIndicator;

        public VdiValidationService(IProgressIndicator progressIndicator, VdiLibraryProvider vdiLibraryProvider)
        {
            _progressIndicator = progressIndicator;
            _vdiLibraryProvider = vdiLibraryProvider;
        }

        /// <summary>
        /// Erstellt ein Ausgabelog wofür die Produkte im Datensatz (in den Dateneinträgen: 'Elementangaben:Artikelnummern') versucht werde nzu erstellt.
        /// Der Datensatz wird mitsamt seinen Datensätzen in ein C#-Typ umgewandelt.
        /// </summary>
        /// <returns>Eine Liste mit allen validierungsfehlern</returns>
        public IEnumerable<string> ValidateDatensatz(string vdiFilename, IHerstellerRepository herstellerRepository)
        {
            var vdiLibrary = CreateVdi3805Library(vdiFilename);
            // Single throws if the loaded file has no Vorlaufdatensatz or more than one, which
            // also happens when loading failed and the exception was swallowed.
            var vorlaufdatensatz = vdiLibrary.Records.OfType<Vorlaufdatensatz>().Single();

            var herstellerId = herstellerRepository.TryGetHerstellerId(vorlaufdatensatz.BlattNummer, vorlaufdatensatz.Herstellername);


            return ValidateDatensatz(vdiLibrary, herstellerId, vdiFilename);
        }

        /// <summary>
        /// Loads the whole file only to read the header's sheet number and manufacturer name for
        /// the repository lookup.
        /// </summary>
        public string TryGetHerstellerId(string vdiFilename, IHerstellerRepository herstellerRepository)
        {
            var vdiLibrary = CreateVdi3805Library(vdiFilename);
            var vorlaufdatensatz = vdiLibrary.Records.OfType<Vorlaufdatensatz>().Single();

            return herstellerRepository.TryGetHerstellerId(vorlaufdatensatz.BlattNummer, vorlaufdatensatz.Herstellername);
        }

        /// <summary>
        /// Skips the repository lookup and uses the given manufacturer id for every DatanormLink
        /// built during validation.
        /// </summary>
        public IEnumerable<string> ValidateDatensatz(string vdiFilename, string herstellerId)
        {
            var vdiLibrary = CreateVdi3805Library(vdiFilename);

            return ValidateDatensatz(vdiLibrary, herstellerId, vdiFilename);
        }

        private IEnumerable<string> ValidateDatensatz(Vdi3805Library vdiLibrary, string herstellerId, string vdiFilename)
        {
            // The progress display stays open for the whole validation and closes when the using
            // block ends, even if product creation throws.
            using (_progressIndicator.Show($"Validiere Datensatz '{vdiFilename}'"))
            {
                var messages = new List<string>();
                var vorlaufdatensatz = vdiLibrary.Records.OfType<Vorlaufdatensatz>().Single();

                // Erzeugt alle Produkte für DatanormNummer
                foreach (var artikelnummernGroup in vdiLibrary.GetFlattenRecords()
                    .OfType<Artikelnummern>()
                    .Where(_vdiLibraryProvider.IsValidArtikel)
                    .Select(a => new { Bauteildaten = a.ParentRecord.Produktelementdaten, a.DatanormNummer })
                    .GroupBy(a => a.DatanormNummer))
                {
                    // Each group collects the Produktelementdaten of every valid Artikelnummern
                    // record sharing one Datanorm number. TryCreateAdapters therefore sees all
                    // element data for an article at once, under a link made of manufacturer id
                    // and that number.
                    var datanormLink = new DatanormLink(herstellerId, artikelnummernGroup.Key);

                    // Vdi Datensätze auf DatanormNummer bezogen "tryCreateAdapters" "aufrufen". Hier werden die produkte erstellt
                    var products = _vdiLibraryProvider.TryCreateAdapters(vorlaufdatensatz.BlattNummer, datanormLink, artikelnummernGroup.Select(a => a.Bauteildaten), messages);

                    // Prüft die angelegten Produkte ob sie verwendbaren DN enthalten. 
                    foreach (var product in products)
                    {
                        // Each product's type name starts the property path in messages, so an
                        // error reads like "TypeName.Property.SubProperty".
                        ValidateProperties(product.GetType().Name ?? "", datanormLink, product, messages, DatanormLinksWithPropertiesToIgnore);
                    }
                }
                // The list is complete at this point, so it can be returned from inside the using
                // block without side effects after the progress display closes.
                return messages;
            }
        }

        private Vdi3805Library CreateVdi3805Library(string vdiFilename)
        {
            var vdiLibrary = new Vdi3805Library();
            // Subscribing before loading makes record-level loading errors reach the console
            // during Load or LoadCryptedFile.
            vdiLibrary.LoadingError += VdiLibrary_LoadingError;

            try
            {
                // Files ending in ".vcr", compared case-insensitively, go through the encrypted
                // loader. Every other extension is loaded as plain text.
                if (string.Equals(Path.GetExtension(vdiFilename), ".vcr", StringComparison.OrdinalIgnoreCase))
                {
                    vdiLibrary.LoadCryptedFile(vdiFilename);
                }
                else
                {
                    vdiLibrary.Load(vdiFilename);
                }
            }
            catch (Vdi3805Exception ex)
            {
                // A Vdi3805Exception is only printed, and the possibly partly loaded library is
                // still returned to the caller.
                Console.WriteLine(ex);
            }

            return vdiLibrary;
        }

        private void VdiLibrary_LoadingError(object sender, Vdi3805RecordEventArgs e)
        {
            Console.WriteLine(e.Message);
        }

        /// <summary>
        /// Keys are matched against DatanormLink.ToString(). Each value lists property names that
        /// are not checked for that article, at any nesting depth, because the same array is passed
        /// down through the recursion.
        /// </summary>
        public static readonly Dictionary<string, string[]> DatanormLinksWithPropertiesToIgnore = new Dictionary<string, string[]>()
        {
            { "afriso-63802", new[] { nameof(Dn63Pex2RpAdapter.VerbindungsArt) } },
            { "kemper-6890300500", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },
            { "kemper-6890300600", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },
            { "kemper-6890300700", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },
            { "kemper-6890300800", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },
            { "kemper-6890300900", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },
            { "kemper-6890301000", new[] { nameof(ReglerkappenAdapter.AvailableReglungsIds) } },

            { "kermi-ZV00040001", new[] { nameof(DnErweiterungsFormstück.Anschluss1), nameof(DnErweiterungsFormstück.Anschluss2), nameof(DnErweiterungsFormstück.Anschlüsse) } },
            { "kermi-ZV00050001", new[] { nameof(DnErweiterungsFormstück.Anschluss1), nameof(DnErweiterungsFormstück.Anschluss2), nameof(DnErweiterungsFormstück.Anschlüsse) } },
            { "kermi-ZV00450001", new[] { nameof(DnErweiterungsFormstück.Anschluss1), nameof(DnErweiterungsFormstück.Anschluss2), nameof(DnErweiterungsFormstück.Anschlüsse) } },

            { "kermi-ZV00012001", new[] { nameof(DnErweiterungsFormstück.Anschluss1), nameof(DnErweiterungsFormstück.Anschluss2), nameof(DnErweiterungsFormstück.Anschlüsse) } },
            { "kermi-ZV00410001", new[] { nameof(DnErweiterungsFormstück.Anschluss1), nameof(DnErweiterungsFormstück.Anschluss2), nameof(DnErweiterungsFormstück.Anschlüsse) } },
        };

        public static void ValidateProperties(string praeErrorString, DatanormLink datanormLink, IProdukt vdiAdapterInstance, List<string> messages, IDictionary<string, string[]> datanormLinksWithPropertiesToIgnore)
        {
            // When the link has no entry, TryGetValue leaves propertiesToIgnore null, and the
            // helper then checks every property.
            datanormLinksWithPropertiesToIgnore.TryGetValue(datanormLink.ToString(), out var propertiesToIgnore);

            ValidatePropertiesHelper(praeErrorString, datanormLink, vdiAdapterInstance, messages, propertiesToIgnore);
        }

        private static void ValidatePropertiesHelper(string praeErrorString, DatanormLink datanormLink, object instance, List<string> messages, string[] propertiesToIgnore)
        {
            // GetProperties returns the public properties of the runtime type, so properties added
            // by derived product types are checked too.
            foreach (var property in instance.GetType().GetProperties())
            {
                if (propertiesToIgnore != null
                    && propertiesToIgnore.Contains(property.Name))
                {
                    continue;
                }

                // Builds the dotted path of the current property: praeErrorString "Adapter" and
                // property "Anschluss1" give "Adapter.Anschluss1". Nested calls extend it further.
                var currentPraeErrorString = praeErrorString + "." + property.Name;
                try
                {
                    // If a getter throws, GetValue wraps the exception in a
                    // TargetInvocationException, and the catch below then reports the inner
                    // message.
                    var propertyValue = property.GetValue(instance);

                    if (property.GetCustomAttribute<RequiredAttribute>() != null &&
                        propertyValue == null)
                    {
                        // A null value for a property marked [Required] is reported through the
                        // shared catch, so it yields one message for this property.
                        throw new Exception("Property is required but its value is null.");
                    }
                    else if (property.PropertyType.IsEnum && !Enum.IsDefined(property.PropertyType, propertyValue))
                    {
                        // An enum value without a named constant, such as a cast integer, is
                        // reported here. Nullable enum properties are not checked, because their
                        // PropertyType is Nullable and IsEnum is false.
                        throw new Exception("Property has undefined value.");
                    }

                    // Connection data is checked recursively with the extended path, so its
                    // required and enum properties are validated as well.
                    if (propertyValue is IGeometrieAnschlussDaten)
                    {
                        ValidatePropertiesHelper(currentPraeErrorString, datanormLink, propertyValue, messages, propertiesToIgnore);
                    }

                    // Every element of a collection property is validated with the same path as
                    // the collection itself. Errors inside an element are caught and recorded
                    // within that nested call.
                    if (propertyValue is System.Collections.IEnumerable enumerable)
                    {
                        foreach (var propertyElement in enumerable)
                        {
                            ValidatePropertiesHelper(currentPraeErrorString, datanormLink, propertyElement, messages, propertiesToIgnore);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner exception's message is preferred, so getter failures show the real
                    // cause rather than the reflection wrapper. Each failing property adds one
                    // message, and the loop then moves on to the next property.
                    var messageText = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                    messages.Add($"{currentPraeErrorString}, Artikel: '{datanormLink}': Fehler beim Zugriff auf die Eigenschaft '{property.Name}'. Exception: {messageText}");
                }
            }
        }
    }
}
