/*
 * Loads the string entries of one .resx resource file into a read-only dictionary. The file is
 * read only when Translations is first accessed, and the result is cached for later calls. Entries
 * whose key or value is not a string are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources.NetStandard;

namespace Talrovel.Common.Printing.ListAndLabel.Repositories
{
    public class TranslationRepository
    {
        private readonly string _xmlFilename;

        /// <summary>
        /// Stays null until Translations is first read and then holds the cached dictionary. If
        /// loading throws, it stays null, so the next access tries again.
        /// </summary>
        private IReadOnlyDictionary<string, string> _translations;

        public IReadOnlyDictionary<string, string> Translations
            => _translations ?? (_translations = CreateTranslations());

        IReadOnlyDictionary<string, string> CreateTranslations()
        {
            return LoadXml();
        }

        /// <param name="xmlFilename">i.e. "reportname.resx", "reportname.de.resx"</param>
        public TranslationRepository(string xmlFilename)
        {
            _xmlFilename = xmlFilename;
        }

        private IReadOnlyDictionary<string, string> LoadXml()
        {
            // A missing file fails with an ArgumentException naming the path, and that exception
            // surfaces from the Translations getter.
            if (!File.Exists(_xmlFilename))
            {
                throw new ArgumentException($"Cannot find '{_xmlFilename}'");
            }

            var translationDictionary = new Dictionary<string, string>();
            using (var resourceReader = new ResXResourceReader(_xmlFilename))
            {
                IDictionaryEnumerator resEnum = resourceReader.GetEnumerator();
                while (resEnum.MoveNext())
                {
                    var key = resEnum.Key as string;
                    if (key != null)
                    {
                        var value = resEnum.Value as string;
                        if (value != null)
                        {
                            // The indexer is used instead of Add, so a repeated key keeps the last
                            // value read instead of throwing.
                            translationDictionary[key] = value;
                        }
                    }
                }
            }

            return translationDictionary;
        }
    }
}
