/*
 * Builds a configured List & Label engine instance from a report data object. It wraps the data in
 * a provider, settles on a culture, and loads .resx translations that sit next to the layout file.
 * It then registers variables for report options, page layout texts, the report title, the
 * table-of-contents title and the calculation validity flag. The translation helpers look up
 * resource files by two-letter language, fall back to English, and accept an unsuffixed file for
 * English. CreateListLabel passes their result into the designer languages and static texts. A
 * separate instance is built once and kept in a static field before the first real one is
 * configured.
 */
using System.Linq;
using System.Reflection;
using combit.Reporting;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Repositories;
using Talrovel.Common.Printing.ListAndLabel.UniversalReportModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Talrovel.Common.Printing.ListAndLabel.Services
{
    public static class ListLabelCreator
    {
        #region Constants

        /// <summary>
        /// Assigned as LicensingInfo to both the real instances and the one kept in _dummyLabel.
        /// </summary>
        private const string License = "YOUR_LICENSING_INFO";
        /// <summary>
        /// Fallback language used when no resource file exists for the requested language or no
        /// layout file is given. It is compared against lower-cased TwoLetterISOLanguageName
        /// values.
        /// </summary>
        private const string DefaultLanguage = "en";

        /// <summary>
        /// These option ids are passed to Core.LlSetOption further down: LanguageIdOption gets the
        /// culture LCID, CodePageOption is set to 1 and BrokenTextLinesOption to 0.
        /// </summary>
        private const int LanguageIdOption = 65;
        private const int CodePageOption = 561;
        private const int BrokenTextLinesOption = 31;

        #endregion

        /// <summary>
        /// Created on the first CreateListLabel call and never replaced. Later calls see it is
        /// non-null and skip creating another.
        /// </summary>
        private static ListLabel _dummyLabel;

        public static ListLabel CreateListLabel(
            Object datasource,
            string tempReportDirectory,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            Func<ISeitenLayoutOptionen> seitenLayoutOptionenFactory,
            CultureInfo cultureInfo = null,
            string layoutFilename = "")
        {
            // Directory.CreateDirectory also creates any missing parent folders of the temporary
            // report directory.
            if (!Directory.Exists(tempReportDirectory))
            {
                Directory.CreateDirectory(tempReportDirectory);
            }

            // Workaround for a hard-to-find bug in List&Label "System.AccessViolationException: 'Attempted to read or write protected memory. This is often an indication that other memory is corrupt.'"
            CreateWorkaroundForAccessViolationException();

            Object listLabelDataSource = null;
            var listLabelDataMember = string.Empty;
            // ReportDataModel inputs get a ReportDataProvider. Any other object is reflected over
            // by ObjectDataProvider, with its type name as DataMember; for example, an instance of
            // a class named Invoice becomes data member "Invoice".
            var datasourceAsReportDataModel = datasource as ReportDataModel;
            if (datasourceAsReportDataModel == null)
            {
                var dataProvider = new ObjectDataProvider(datasource)
                                        {
                                            FlattenStructure = true
                                        };
                // An optional ReportModelRegistrationAttribute on the data type can cap how deep
                // the provider recurses into nested properties. If the attribute is absent or its
                // MaximumRecursionDepth is null, the provider's default applies.
                var reportModelRegistrationAttribute = datasource.GetType().GetCustomAttribute<ReportModelRegistrationAttribute>();
                if (reportModelRegistrationAttribute != null)
                {
                    if (reportModelRegistrationAttribute.MaximumRecursionDepth != null)
                    {
                        dataProvider.MaximumRecursionDepth = reportModelRegistrationAttribute.MaximumRecursionDepth.Value;
                    }
                }
                listLabelDataSource = dataProvider;
                listLabelDataMember = datasource.GetType().Name;
            }
            else
            {
                // In this branch DataMember stays the empty string.
                listLabelDataSource = new ReportDataProvider(datasourceAsReportDataModel);
            }

            var listLabel = new ListLabel
            {
                LicensingInfo = License,
                AutoMasterMode = LlAutoMasterMode.AsFields,
                DataSource = listLabelDataSource,
                DataMember = listLabelDataMember,
                AutoProjectFile = layoutFilename
            };

            // datasource must be a ReportModel here, or the cast throws InvalidCastException. A
            // null ReportBezeichnung becomes "Reportname". This untranslated name is also the key
            // used to look up the translated title.
            string reportName = ((ReportModel)datasource).ReportBezeichnung ?? "Reportname";
            var translatedReportName = reportName;

            // German default title. The same text is the resource key used to look up its
            // translation.
            string tableOfContentsTitle = "Inhaltsverzeichnis";

            if (cultureInfo == null)
            {
                // If the caller gives no culture, German (de-DE) is assumed before translations
                // are resolved.
                cultureInfo = CultureInfo.GetCultureInfo("de-DE");
            }

            if (!string.IsNullOrEmpty(layoutFilename))
            {
                // The keys are the cultures whose resource file was found. They may also include
                // the requested culture mapped to the English repository.
                IDictionary<CultureInfo, TranslationRepository> translations = CreateTranslations(layoutFilename, cultureInfo);

                foreach (var key in translations.Keys)
                {
                    // Every loaded culture is added as a designer language. All its strings are
                    // then registered as static texts under that culture's LCID, so each loaded
                    // language is available, not only the one chosen.
                    listLabel.DesignerWorkspace.DesignerLanguages.Add(key.LCID);
                    var translation = translations[key];

                    var translationDictionary = translation.Translations;
                    if (translationDictionary != null)
                    {
                        ITranslationList staticTexts = listLabel.Dictionary.StaticTexts;
                        foreach (var myKey in translationDictionary.Keys)
                        {
                            staticTexts.Add(myKey, translationDictionary[myKey], key.LCID);
                        }
                    }
                }

                // A neutral culture with a two-character tag, such as "de", is replaced by the
                // first enumerated translation key whose two-letter language equals that tag,
                // compared case-insensitively. The LCID and tag used below then come from that
                // key.
                if (cultureInfo.IetfLanguageTag.Length == 2)
                {
                    var translationsForGenericCulture = translations
                        .Where(tr => string.Equals(tr.Key.TwoLetterISOLanguageName, cultureInfo.IetfLanguageTag, StringComparison.CurrentCultureIgnoreCase))
                        .ToArray();
                    if (translationsForGenericCulture.Length >= 1)
                    {
                        cultureInfo = translationsForGenericCulture.First().Key;
                    }
                }

                // Finds the repository for the chosen language so the report title and the
                // table-of-contents title can be translated. If either key is missing from the
                // resource file, the default text is kept.
                var cultureInfoKey = TryGetCultureInfoKey(cultureInfo, translations);
                if (cultureInfoKey != null && translations.TryGetValue(cultureInfoKey, out var repository))
                {
                    if (repository.Translations != null)
                    {
                        if (repository.Translations.TryGetValue(reportName, out var translatedReportName2))
                        {
                            translatedReportName = translatedReportName2;
                        }

                        if (repository.Translations.TryGetValue("Inhaltsverzeichnis", out var tableOfContentsTitle2))
                        {
                            tableOfContentsTitle = tableOfContentsTitle2;
                        }
                    }
                }
            }
            else
            {
                // Without a layout file no translations are loaded, and the culture is forced to
                // English, replacing any culture the caller passed.
                cultureInfo = CultureInfo.GetCultureInfo(DefaultLanguage);
            }

            // Only specific cultures with tags longer than two characters, such as "de-DE", set
            // LanguageIdOption to their LCID. Neutral ones such as "en" skip it.
            if (cultureInfo.IetfLanguageTag.Length > 2)
            {
                listLabel.Core.LlSetOption(LanguageIdOption, cultureInfo.LCID);
            }

            // The tag is wrapped in double quotes; for example, de-DE is stored as "de-DE"
            // including the quote characters.
            listLabel.ProjectParameters[LlProjectParameter.Language].Value = $"\"{cultureInfo.IetfLanguageTag}\"";

            listLabel.Core.LlSetOption(CodePageOption, 1);

            // Only ReportDataModel inputs add their Variables collection, each entry under its own
            // Name.
            if (datasourceAsReportDataModel != null)
            {
                foreach (var field in datasourceAsReportDataModel.Variables)
                {
                    listLabel.Variables.Add(field.Name, field.Value);
                }
            }

            listLabel.Core.LlSetOption(BrokenTextLinesOption, 0);


            // The callback lets the report model abort a running print through this instance. It
            // captures listLabel, so the model keeps a reference to it.
            var reportModel = datasource as ReportModel;
            if (reportModel != null)
            {
                reportModel.AbortReportModelRefreshCallback = () => { listLabel.Core.LlPrintAbort(); };
            }

            // A null Optionen or a null Variables collection adds nothing.
            AddDesignerVariables(listLabel, (datasource as ReportModel)?.Optionen?.Variables);
            
            AddSeitenLayoutOptionen(listLabel, variableEnvironmentProvider, seitenLayoutOptionenFactory);

            // ReSharper disable once UnusedVariable
            var functionHandler = new FunctionHandler(listLabel, datasource);

            // Fixed variable names receive the translated title and the table-of-contents title
            // resolved above.
            listLabel.Variables.Add("ReportBezeichnung", translatedReportName);
            listLabel.Variables.Add("TableOfContentsTitle", tableOfContentsTitle);


            // This again requires datasource to be a ReportModel.
            var isReportModelValid = ((ReportModel) datasource).IsCalculationResultValid;
            listLabel.Variables.Add("IsCalculationResultValid", isReportModelValid);

            return listLabel;
        }

        /// <summary>
        /// Builds a ListLabel over a constant string, with the same license and master mode as the
        /// real instances, and stores it in _dummyLabel. Nothing else in this class reads it.
        /// </summary>
        private static void CreateWorkaroundForAccessViolationException()
        {
            if (_dummyLabel != null)
            {
                return;
            }

            var dummyDatasource = "hello world";
            var dataProvider = new ObjectDataProvider(dummyDatasource)
            {
                FlattenStructure = true
            };

            _dummyLabel = new ListLabel
            {
                LicensingInfo = License,
                AutoMasterMode = LlAutoMasterMode.AsFields,
                DataSource = dataProvider,
                DataMember = dummyDatasource.GetType().Name
            };
        }

        /// <summary>
        /// Walks the option tree depth-first and adds each option's IsChecked value under
        /// "ReportOptionen." plus the direct parent's Id and a dot, then its own Id. For example,
        /// child "B" of "A" becomes ReportOptionen.A.B. Only the direct parent is prefixed, so
        /// grandchild "C" becomes ReportOptionen.B.C.
        /// </summary>
        private static void AddDesignerVariables(ListLabel listLabel, IEnumerable<PrintVariable> variables, string parentId = "")
        {
            if (variables == null)
            {
                return;
            }

            foreach (PrintVariable variable in variables)
            {
                listLabel.Variables.Add("ReportOptionen." + parentId + variable.Id, variable.IsChecked);
                AddDesignerVariables(listLabel, variable.ChildVariables, variable.Id + ".");
            }
        }

        /// <summary>
        /// The layout options are created through the factory on each call. Every text is passed
        /// through a Substitutor built from the provider's current environment, and each
        /// German-named property maps to an English variable name, such as FußzeileLinks1 to
        /// Footer.Left1.
        /// </summary>
        private static void AddSeitenLayoutOptionen(ListLabel listLabel, IVariableEnvironmentProvider variableEnvironmentProvider, Func<ISeitenLayoutOptionen> seitenLayoutOptionenFactory)
        {
            var variableSubstitutor = new Substitutor(variableEnvironmentProvider.CurrentEnvironment);
            ISeitenLayoutOptionen seitenLayoutOptionen = seitenLayoutOptionenFactory.Invoke();
            listLabel.Variables.Add("Allgemein.Firmenlogo", variableSubstitutor.Substitute(seitenLayoutOptionen.Firmenlogo));
            listLabel.Variables.Add("Footer.Left1", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileLinks1));
            listLabel.Variables.Add("Footer.Left2", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileLinks2));
            listLabel.Variables.Add("Footer.Left3", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileLinks3));
            listLabel.Variables.Add("Footer.Middle1", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileMitte1));
            listLabel.Variables.Add("Footer.Middle2", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileMitte2));
            listLabel.Variables.Add("Footer.Middle3", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileMitte3));
            listLabel.Variables.Add("Footer.Right1", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileRechts1));
            listLabel.Variables.Add("Footer.Right2", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileRechts2));
            listLabel.Variables.Add("Footer.Right3", variableSubstitutor.Substitute(seitenLayoutOptionen.FußzeileRechts3));
            listLabel.Variables.Add("Header.Line1", variableSubstitutor.Substitute(seitenLayoutOptionen.Kopfzeile1));
            listLabel.Variables.Add("Header.Line2", variableSubstitutor.Substitute(seitenLayoutOptionen.Kopfzeile2));
        }

        #region Translations

        /// <summary>
        /// Returns the repositories from ReadTranslations. If none matches the requested culture's
        /// two-letter language, the English repository, if present, is also registered under the
        /// requested culture. For example, fr-FR with only report.en.resx gives keys en and fr-FR,
        /// both pointing at the same repository.
        /// </summary>
        internal static IDictionary<CultureInfo, TranslationRepository> CreateTranslations(string layoutFilename,
            CultureInfo cultureInfo)
        {
            var translations = ReadTranslations(layoutFilename, cultureInfo);

            var cultureInfoKey = TryGetCultureInfoKey(cultureInfo, translations);
            if (cultureInfoKey == null)
            {
                var defaultLanguageTranslations = translations
                    .FirstOrDefault(kv => kv.Key.TwoLetterISOLanguageName.ToLower() ==
                                          DefaultLanguage)
                    .Value;
                if (defaultLanguageTranslations != 
                    null)
                {
                    translations.Add(cultureInfo, defaultLanguageTranslations);
                }
            }

            return translations;
        }

        /// <summary>
        /// Matches on the lower-cased two-letter language only, so de-AT finds a de-DE key. Returns
        /// the first match enumerated, or null.
        /// </summary>
        private static CultureInfo TryGetCultureInfoKey(CultureInfo cultureInfo, IDictionary<CultureInfo, TranslationRepository> translations)
        {
            var languageToTranslate = cultureInfo.TwoLetterISOLanguageName.ToLower();
            return translations.Keys.FirstOrDefault(ci => ci.TwoLetterISOLanguageName.ToLower() == languageToTranslate);
        }

        /// <summary>
        /// Yields at most two entries. The first is the requested culture, or English if that
        /// culture's file is missing; the second is English when the first is not English. If both
        /// files are missing, an empty dictionary is returned.
        /// </summary>
        private static Dictionary<CultureInfo, TranslationRepository> ReadTranslations(string layoutFilename, CultureInfo cultureInfo)
        {
            var resourceFilename = TryGetLanguageResourceFilename(layoutFilename, cultureInfo);

            if (resourceFilename == null)
            {
                // The fallback replaces the culture, so the key added below is English rather than
                // the requested culture.
                cultureInfo = new CultureInfo(DefaultLanguage);
                resourceFilename = TryGetLanguageResourceFilename(layoutFilename, cultureInfo);
                if (resourceFilename == null)
                {
                    return new Dictionary<CultureInfo, TranslationRepository>();
                }
            }

            var translations = new Dictionary<CultureInfo, TranslationRepository>();
            translations.Add(cultureInfo, new TranslationRepository(resourceFilename));

            // When the first entry is already English, no second lookup is made, so English is
            // never added twice.
            if (cultureInfo.TwoLetterISOLanguageName.ToLower() != DefaultLanguage)
            {
                cultureInfo = new CultureInfo(DefaultLanguage);
                resourceFilename = TryGetLanguageResourceFilename(layoutFilename, cultureInfo);

                if (resourceFilename != null)
                {
                    translations.Add(cultureInfo, new TranslationRepository(resourceFilename));
                }
            }

            return translations;
        }

        /// <summary>
        /// Looks in the layout's folder for the layout name, a dot, the two-letter language and
        /// ".resx"; for example, reports/inv.lst with de-DE gives reports/inv.de.resx. For English
        /// only, a plain inv.resx is accepted as a second choice. Returns null if no file exists.
        /// </summary>
        private static string TryGetLanguageResourceFilename(string layoutFilename, CultureInfo cultureInfo)
        {
            var reportFolder = Path.GetDirectoryName(layoutFilename);
            var reportFileNameWithoutExtension = Path.GetFileNameWithoutExtension(layoutFilename);
            var cultureName = cultureInfo.TwoLetterISOLanguageName.ToLowerInvariant();

            var resourceFilenameWithoutExtension = reportFileNameWithoutExtension + "." + cultureName;
            var localizedResourceFilename = Path.Combine(reportFolder, resourceFilenameWithoutExtension + ".resx");


            if (File.Exists(localizedResourceFilename))
            {
                return localizedResourceFilename;
            }

            if (cultureName == DefaultLanguage)
            {
                resourceFilenameWithoutExtension = reportFileNameWithoutExtension;
                localizedResourceFilename = Path.Combine(reportFolder, resourceFilenameWithoutExtension + ".resx");

                if (File.Exists(localizedResourceFilename))
                {
                    return localizedResourceFilename;
                }
            }

            return null;
        }

        #endregion
    }
}
