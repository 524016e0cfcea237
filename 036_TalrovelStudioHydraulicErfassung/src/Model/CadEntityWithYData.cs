/*
 * Display object for a property grid that pairs a CadEntity, shown as X-Daten, with its stored
 * Y-data. The Y-data are the component characteristics and the keyed section characteristics,
 * grouped and made expandable through Category, DisplayName and TypeConverter attributes. The type
 * parameter lets a subclass of BauteilMerkmaleAdapter decide how the component characteristics
 * appear. IDataErrorInfo is answered by validating the object against the validation attributes on
 * its runtime type each time Error or the indexer is read.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Teilstrecken;
using JetBrains.Annotations;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    public class CadEntityWithYData<TBauteilMerkmaleAdapter> : INotifyPropertyChanged, IDataErrorInfo
        where TBauteilMerkmaleAdapter : BauteilMerkmaleAdapter, new()
    {
        [Category("X-Daten")]
        [DisplayName("CAD Entity")]
        [Description("Aufklappen, um X-Daten zu bearbeiten...")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public CadEntity CadEntity { get; }

        [Category("Y-Daten")]
        [DisplayName("Bauteilmerkmale")]
        public TBauteilMerkmaleAdapter BauteilMerkmale { get; }

        [Category("Y-Daten")]
        [DisplayName("Teilstreckenmerkmale")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DictionaryPropertyGridAdapter TeilstreckenMerkmale { get; }

        /// <summary>
        /// cadEntityMerkmale must not be null; when either of its parts is null, the matching
        /// property stays null and the grid shows it empty.
        /// </summary>
        public CadEntityWithYData(CadEntity cadEntity, CadEntityMerkmale cadEntityMerkmale)
        {
            CadEntity = cadEntity;
            if (cadEntityMerkmale.BauteilMerkmale != null)
            {
                var bauteilMerkmaleAdapter = new TBauteilMerkmaleAdapter();
                bauteilMerkmaleAdapter.Merkmale = cadEntityMerkmale.BauteilMerkmale;
                BauteilMerkmale = bauteilMerkmaleAdapter;
            }

            if (cadEntityMerkmale.EinbauteilTeilstreckenMerkmale != null)
            {
                // Keys are copied unchanged and become the property names; values are wrapped in
                // TeilstreckenMerkmaleAdapter so each row shows a summary string.
                var dictionary =
                    cadEntityMerkmale.EinbauteilTeilstreckenMerkmale.ToDictionary(kv => kv.Key,
                        kv => new TeilstreckenMerkmaleAdapter(kv.Value));
                TeilstreckenMerkmale = new DictionaryPropertyGridAdapter(dictionary);
            }
        }

        [Browsable(false)]
        public event PropertyChangedEventHandler PropertyChanged;
        [NotifyPropertyChangedInvocator]
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds a new validator for the runtime type on every call, with the empty string as rule
        /// set, so nothing is cached between reads of Error and the indexer.
        /// </summary>
        private ValidationResults GetValidationResults()
        {
            return ValidationFactory.CreateValidatorFromAttributes(GetType(), string.Empty).Validate(this);
        }

        [Browsable(false)]
        public string Error
        {
            get
            {
                // One message per line; an empty string means no validation errors.
                var error = new StringBuilder();

                foreach (var validationResult in GetValidationResults())
                    error.AppendLine(validationResult.Message);

                return error.ToString();
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only results whose Key equals columnName are kept and joined with ";"; with no
                // match the result is the empty string, which IDataErrorInfo treats as valid.
                var errorMessages =
                    GetValidationResults()
                        .Where(item => item.Key == columnName)
                        .Select(item => item.Message);

                return string.Join(";", errorMessages);
            }
        }
    }
}
