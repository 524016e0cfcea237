/*
 * Edits the label settings of one entity and can store them as defaults in a label template. The
 * constructor keeps the data provider and the template selected at that moment.
 * SetzeZuBeschriftendeEntity must run next: it resolves the entity's label type, loads the save
 * options, copies the settings and builds the feature selection part. After that, selection
 * changes rewrite the feature list and the format, and any change to the settings recomputes the
 * preview. An error while building the preview becomes the validation error of MerkmalFormat and
 * keeps OK disabled. OK either marks the label as individual or writes the settings into the
 * template.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Talrovel.Beschriftung.Alt.Contracts;
using Talrovel.Beschriftung.Alt.Contracts.Model;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Common.Exceptions;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF.SharedCommands;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework;
using Talrovel.Core.Hydraulic.Beschriftung;
using Talrovel.Studio.CadApi;
using Talrovel.Beschriftung.Shared.Model;

namespace Talrovel.Beschriftung.UI.ViewModels
{
    public class BeschriftungsEditorViewModel : TalrovelDialogViewModel
    {
        /// <summary>
        /// Suffix of feature property names that carry a unit; GetFormatString appends such a
        /// feature after a space on the same line instead of starting a new entry.
        /// </summary>
        public const string EinheitExtension = "_EINHEIT";

        public ICommand EditTextStylesCommand { get; set; }
        private string _previewText;

        public IBeschriftbareEntity ZuBeschriftendeEntity { get; private set; }

        /// <summary>
        /// ViewModelPart für das Wählen und Anordnen der Merkmale
        /// </summary>
        public SortedSelectionViewModel MerkmalEditorViewModel { get; private set; }

        /// <summary>
        /// Because this field is static, all instances share it and each constructor call replaces
        /// it.
        /// </summary>
        private static IBeschriftungsDatenProviderAlt _beschriftungsDatenProvider;

        public BeschriftungsVorlage BeschriftungsVorlage { get; set; }

        public BeschriftungsSettingSpeicherOption[] BeschriftungsSettingSpeicherOptionen { get; set; }
        public BeschriftungsSettingSpeicherOption SelectedBeschriftungsSettingSpeicherOption { get; set; }

        /// <summary>
        /// SaveSettings uses this to choose between saving for every label type of the selected
        /// option and saving only for this entity's type.
        /// </summary>
        public bool AreOptionsEnabled
        {
            get
            {
                return this.CanSaveAsDefault && this.SaveAsDefault && this.SelectedBeschriftungsSettingSpeicherOption != null && this.BeschriftungsVorlage != null;
            }
        }

        /// <summary>
        /// Needs BeschriftungsSettingSpeicherOptionen, which SetzeZuBeschriftendeEntity assigns.
        /// </summary>
        public bool AreOptionsVisible
        {
            get
            {
                return this.CanSaveAsDefault && this.BeschriftungsVorlage != null && this.BeschriftungsSettingSpeicherOptionen.Any();
            }
        }

        private BeschriftungsSetting _beschriftungsSettings;
        public BeschriftungsSetting BeschriftungsSettings
        {
            get
            {
                return _beschriftungsSettings;
            }
            set
            {
                // The new settings object is subscribed so that any change to it recomputes the
                // preview.
                if( _beschriftungsSettings != value )
                {
                    _beschriftungsSettings = value;
                    _beschriftungsSettings.PropertyChanged += _BeschriftungsSettings_PropertyChanged;
                    OnPropertyChanged("BeschriftungsSettings");
                }
            }
        }

        private void _BeschriftungsSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string errorMsg;
            // If building the preview throws, the exception message is shown in place of the
            // preview.
            this.PreviewText = this.TryGetPreviewText(out errorMsg) ?? errorMsg;
        }

        public IEnumerable<BeschriftungsPosition> AvailablePositions { get; set; }

        public string SaveAsDefaultDescription
        {
            get
            {
                // With save options, the text refers to the current setting; without them, it
                // refers to all objects of the resolved label type.
                return this.BeschriftungsSettingSpeicherOptionen.Any()
                           ? "Aktuelle Einstellung in Vorlage '" + this.BeschriftungsVorlage.DisplayName + "' speichern"
                           : "Für alle '" + this._beschriftungsTypId + "' Objekte in der Vorlage '" + this.BeschriftungsVorlage.DisplayName + "' speichern.";
            }
        }

        private bool _saveAsDefault;
        public bool SaveAsDefault
        {
            get
            {
                return _saveAsDefault;
            }
            set
            {
                this._saveAsDefault = value;

                OnPropertyChanged("SaveAsDefault");
                // Spart das Feuern der PropertyChanged Events in dieser Klasse.
                OnPropertyChanged("AreOptionsEnabled");
            }
        }

        public string PreviewText
        {
            get { return _previewText; }
            private set
            {
                if( _previewText != value )
                {
                    // Semicolons separate entries, so each one becomes a line break for display,
                    // e.g. "A;B" is stored as "A", newline, "B".
                    if( !String.IsNullOrEmpty(value) )
                    {
                        _previewText = value.Replace(";", Environment.NewLine);
                    }
                    else
                    {
                        _previewText = value;
                    }
                    OnPropertyChanged("PreviewText");
                }
            }
        }

        public string MerkmalFormat
        {
            get { return BeschriftungsSettings.MerkmalFormat; }
            set
            {
                BeschriftungsSettings.MerkmalFormat = value;
                // An empty property name tells WPF bindings that every property changed, so the
                // preview and the MerkmalFormat validation through the indexer are read again.
                OnPropertyChanged(String.Empty);
            }
        }

        /// <summary>
        /// For MerkmalFormat, the error is the message of whatever exception building the preview
        /// throws; all other columns go to the base validator.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if( columnName == "MerkmalFormat" )
                {
                    string errorMsg;
                    this.TryGetPreviewText(out errorMsg);
                    if( errorMsg != null )
                    {
                        return errorMsg;
                    }
                }
                return base.PropertyValidator.Validate(columnName);
            }
        }

        /// <summary>
        /// OK stays disabled as long as the current Merkmale and format cannot produce a preview.
        /// </summary>
        protected override bool CanOk()
        {
            string errorMsg;
            this.TryGetPreviewText(out errorMsg);
            if( errorMsg != null )
            {
                return false;
            }
            return base.CanOk();
        }

        /// <summary>
        /// Returns the text with a null error, or null with the exception message. The indexer,
        /// CanOk and every change call it, so each call queries the provider again.
        /// </summary>
        private string TryGetPreviewText(out string errorMessage)
        {
            errorMessage = null;
            try
            {
                return this.GetPreviewText();
            }
            catch( Exception ex )
            {
                errorMessage = ex.Message;
            }
            return null;
        }

        public IEnumerable<string> AvailableTextStyles { get; set; }

        public IEnumerable<TextOrientation> AvailableTextOrientations { get; set; }

        private string _headerText;
        public string HeaderText
        {
            get
            {
                return _headerText;
            }
            set
            {
                _headerText = value;
                this.OnPropertyChanged("HeaderText");
            }
        }

        /// <summary>
        /// Joins the property names stored in Merkmale, and is also the entry separator in the
        /// format string.
        /// </summary>
        private const char DefaultSeparator = ';';

        public BeschriftungsEditorViewModel(IBeschriftungsDatenProviderAlt beschriftungsDatenProvider, IBeschriftungsVorlagenSelectorViewModel beschriftungsVorlagenSelectorViewModel)
        {
            _beschriftungsDatenProvider = beschriftungsDatenProvider;
            // The template is taken once here; a later change in the selector does not reach this
            // dialog.
            BeschriftungsVorlage = beschriftungsVorlagenSelectorViewModel.SelectedVorlage;
            SaveAsDefault = false;
            CanSaveAsDefault = true;
        }

        /// <summary>
        /// The type id is resolved first because the save options, the header, the template lookup
        /// and the fallback save all depend on it.
        /// </summary>
        public void SetzeZuBeschriftendeEntity( IBeschriftbareEntity zuBeschriftendeEntity )
        {
            ZuBeschriftendeEntity = zuBeschriftendeEntity;

            _beschriftungsTypId = _beschriftungsDatenProvider.TryGetBeschriftungsObjectTyp((CadEntity)this.ZuBeschriftendeEntity);
            this.BeschriftungsSettingSpeicherOptionen = _beschriftungsDatenProvider.GetBeschriftungsTypSpeicherOptionen(_beschriftungsTypId).ToArray();
            this.SelectedBeschriftungsSettingSpeicherOption = BeschriftungsSettingSpeicherOptionen.FirstOrDefault();
            HeaderText = "Beschriftung bearbeiten von: " + _beschriftungsTypId;

            // Order of sources: the entity's own settings, then the template's settings for this
            // entity and type, then new defaults. The dialog edits what Clone returns, and
            // assigning it through the property wires up the preview refresh.
            var beschriftungsSettings = zuBeschriftendeEntity.Beschriftung.Settings ?? this.BeschriftungsVorlage.GetBeschriftungsSetting(this.ZuBeschriftendeEntity, _beschriftungsTypId) ?? new BeschriftungsSetting();
            BeschriftungsSettings = beschriftungsSettings.Clone();

            AvailableTextStyles = new BeschriftungsTextStyles().Select(ts => ts.StyleID).ToList();
            AvailablePositions = Enum.GetValues(typeof(BeschriftungsPosition)).Cast<BeschriftungsPosition>().ToList();
            AvailableTextOrientations = Enum.GetValues(typeof(TextOrientation)).Cast<TextOrientation>().ToList();

            var availableItems = _beschriftungsDatenProvider.GetAvailableBeschriftungsMerkmale((CadEntity)ZuBeschriftendeEntity).OrderBy(a => a.Description).ToArray();
            // The check runs after the features are fetched and stops the dialog from being built,
            // with a message for the user, when no label type is found.
            if( string.IsNullOrEmpty(_beschriftungsTypId) )
                throw new InvalidUserOperationException("Für das gewählte Objekt stehen in dem aktuellen Gewerk derzeit keine Beschriftungsdaten zur Verfügung. (Ist das richtige Gewerk aktiv und ist die Zeichnung erfasst und berechnet?", false);


            // Merkmale is, for example, "DN;LAENGE;X"; only names that match an available feature
            // are kept, in stored order, so an unmatched "X" is dropped. An empty Merkmale yields
            // the single name "", which normally matches nothing. SingleOrDefault throws if two
            // available features share a property name.
            var preSelectedItems = ConvertString2BeschriftungsValues(BeschriftungsSettings.Merkmale.Split(DefaultSeparator), availableItems);
            MerkmalEditorViewModel = new SortedSelectionViewModel(availableItems, preSelectedItems)
            {
                NotSelectedItemsTitle = "Verfügbare Merkmale:",
                SelectedItemsTitle = "Beschriftete Merkmale:"
            };

            MerkmalEditorViewModel.SelectionChanged += this.MerkmalEditor_SelectionChanged;
            string errorMsg;
            // The first preview is computed here, once the settings and the selection exist.
            this.PreviewText = this.TryGetPreviewText(out errorMsg) ?? errorMsg;
        }

        private static BeschriftungsVariableAlt[] ConvertString2BeschriftungsValues(string[] values, IEnumerable<BeschriftungsVariableAlt> allItems)
        {
            return values.Select(item => new
            {
                propertyName = item,
                beschriftungsValue = allItems.SingleOrDefault(i => i.PropertyName == item)
            })
               .Where(a => a.beschriftungsValue != null)
               .Select(a => a.beschriftungsValue)
               .ToArray();
        }

        /// <summary>
        /// Rebuilds Merkmale from the chosen features in their selected order and replaces
        /// MerkmalFormat with a generated format, so a hand-edited format is lost. An empty
        /// selection clears Merkmale, the format and the preview.
        /// </summary>
        private void MerkmalEditor_SelectionChanged(object sender, EventArgs e)
        {
            var selectedValuesArray = MerkmalEditorViewModel.SelectedItems.Cast<BeschriftungsVariableAlt>().ToArray();
            string errorMsg;
            if( selectedValuesArray.Any() )
            {
                this.BeschriftungsSettings.Merkmale = string.Join(DefaultSeparator.ToString(CultureInfo.InvariantCulture), selectedValuesArray.Select(i => i.PropertyName));
                this.MerkmalFormat = this.GetFormatString(selectedValuesArray);
                this.PreviewText = TryGetPreviewText(out errorMsg) ?? errorMsg;
            }
            else
            {
                MerkmalFormat = BeschriftungsSettings.Merkmale = String.Empty;
                this.PreviewText = String.Empty;
            }
        }

        /// <summary>
        /// Each feature gets index i in its own format: the format with a unit wins over the one
        /// without, and "{0" is renamed to "{i". Example: A has FormatStringMitEinheit "{0} m", B
        /// is "X_EINHEIT" without formats, C has none. This gives ";{0} m", then " {1}", then
        /// ";{2}", and after trimming "{0} m {1};{2}".
        /// </summary>
        private string GetFormatString(IEnumerable<BeschriftungsVariableAlt> beschriftungsVariablen)
        {
            if( beschriftungsVariablen == null )
            {
                return String.Empty;
            }

            string formatString = String.Empty;
            int i = 0;
            string placeholder = "{0";
            string indexedPlaceholder;

            foreach( var beschriftungsVariable in beschriftungsVariablen )
            {
                indexedPlaceholder = "{" + i.ToString();
                if( beschriftungsVariable.FormatStringMitEinheit != null && beschriftungsVariable.FormatStringMitEinheit.Contains(placeholder) )
                {
                    formatString += ";" + beschriftungsVariable.FormatStringMitEinheit.Replace(placeholder, indexedPlaceholder);
                }
                else if( beschriftungsVariable.FormatStringOhneEinheit != null && beschriftungsVariable.FormatStringOhneEinheit.Contains(placeholder) )
                {
                    formatString += ";" + beschriftungsVariable.FormatStringOhneEinheit.Replace(placeholder, indexedPlaceholder);
                }
                else if( beschriftungsVariable.PropertyName.EndsWith(EinheitExtension) )
                {
                    formatString += String.Format(" {{{0}}}", i);
                }
                else
                {
                    formatString += ";" + String.Format("{{{0}}}", i);
                }
                i++;
            }
            // Trimming removes the leading ';' of the first entry, or its leading space if the
            // first feature is a unit.
            return formatString.Trim(';', ' ');
        }

        /// <summary>
        /// Computes the format for the current selection without changing the settings.
        /// </summary>
        internal string GetDefaultFormatString()
        {
            return GetFormatString(MerkmalEditorViewModel.SelectedItems.Cast<BeschriftungsVariableAlt>());
        }

        private string GetPreviewText()
        {
            // The provider builds the text from the entity, the selected property names and the
            // format; exceptions are passed on to TryGetPreviewText.
            return _beschriftungsDatenProvider.GetBeschriftungsText((CadEntity)ZuBeschriftendeEntity, this.BeschriftungsSettings.Merkmale, this.MerkmalFormat);
        }

        protected override void Ok()
        {
            // The label counts as individual only when it is not saved as a default, and the
            // individual position flag is always reset. Saving happens before base.Ok closes the
            // dialog.
            this.BeschriftungsSettings.IsIndividualLabel = !SaveAsDefault;
            this.BeschriftungsSettings.IsIndividualPosition = false;
            if( SaveAsDefault )
            {
                this.SaveSettings();
            }
            base.Ok();
        }

        public void SaveSettings()
        {
            // Nothing is saved without a template.
            if( this.BeschriftungsVorlage == null )
                return;

            // With options enabled, the same settings object is stored under every label type of
            // the selected option; otherwise it is stored only under this entity's type id.
            if( this.AreOptionsEnabled )
            {
                // Wenn die Optionen verfügbar sind, sind es nicht ""Individual" Einstellungen
                foreach( var beschriftungsTyp in this.SelectedBeschriftungsSettingSpeicherOption.BetroffeneBeschriftungsTypen )
                    this.BeschriftungsVorlage.SaveBeschriftungsSetting(beschriftungsTyp, this.BeschriftungsSettings);
            }
            else
            {
                this.BeschriftungsVorlage.SaveBeschriftungsSetting(this._beschriftungsTypId, this.BeschriftungsSettings);
            }
        }

        /// <summary>
        /// Set to true in the constructor and part of both AreOptions conditions; setting it raises
        /// no change notification.
        /// </summary>
        public bool CanSaveAsDefault { get; set; }

        /// <summary>
        /// The label type the provider resolved for the entity; used in the header, the
        /// descriptions, the template lookup and the fallback save.
        /// </summary>
        private string _beschriftungsTypId;
    }
}
