/*
 * Dialog for editing a whole label template. The constructor offers the positions and orientations
 * as enum key/value pairs, along with the text style ids. BeschriftungsVorlage must be assigned
 * before OK, which saves it and then closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Utilities;
using Talrovel.Common.ViewModels;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Beschriftung.Alt.Contracts;

namespace Talrovel.Beschriftung.UI.ViewModels
{
    public class BeschriftungsVorlagenEditorViewModel : TalrovelDialogViewModel
    {
        private BeschriftungsVorlage _beschriftungsVorlage;

        public BeschriftungsVorlage BeschriftungsVorlage
        {
            get
            {
                return _beschriftungsVorlage;
            }
            set
            {
                _beschriftungsVorlage = value;
                // HeaderText is derived from the template, so a template change raises
                // notifications for both.
                OnPropertyChanged("BeschriftungsVorlage");
                OnPropertyChanged("HeaderText");
            }
        }

        public string HeaderText
        {
            get
            {
                // When there is no template, the header shows no name.
                return "Beschriftungsvorlage bearbeiten: " + (BeschriftungsVorlage != null ? BeschriftungsVorlage.DisplayName : string.Empty);
            }
        }

        public IEnumerable<KeyValuePair<BeschriftungsPosition, string>> AvailablePositions { get; set; }

        public IEnumerable<KeyValuePair<TextOrientation, string>> AvailableOrientations { get; set; }

        public IEnumerable<string> AvailableTextStyles { get; set; }

        public BeschriftungsVorlagenEditorViewModel()
        {
            AvailablePositions = EnumExtensions.GetAsKeyValuePairs<BeschriftungsPosition>();
            AvailableOrientations = EnumExtensions.GetAsKeyValuePairs<TextOrientation>();
            AvailableTextStyles = new BeschriftungsTextStyles().Select( ts => ts.StyleID ).ToList();
        }

        protected override void Ok()
        {
            // Save runs before base.Ok, so if it throws, the dialog does not close.
            BeschriftungsVorlage.Save();
            base.Ok();
        }
    }
}
