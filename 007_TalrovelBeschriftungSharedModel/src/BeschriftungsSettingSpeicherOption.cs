/*
 * Holds a display name together with the label type names it affects; both are set once in the
 * constructor, and the array is kept as the caller's reference.
 */
namespace Talrovel.Beschriftung.Shared.Model
{
    public class BeschriftungsSettingSpeicherOption
    {
        public BeschriftungsSettingSpeicherOption(string displayName,
                                                  string[] betroffeneBeschriftungsTypen)
        {
            DisplayName = displayName;
            BetroffeneBeschriftungsTypen = betroffeneBeschriftungsTypen;
        }

        public string DisplayName { get; }
        public string[] BetroffeneBeschriftungsTypen { get; }
    }
}
