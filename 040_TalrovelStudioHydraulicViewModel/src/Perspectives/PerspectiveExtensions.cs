using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
    /// <summary>
    /// Classifies perspectives by the kind of selection they use. Apart from ZeichnenPerspective
    /// and EditierenPerspective.Id, these are literal id comparisons. Renaming a perspective id
    /// must be mirrored here.
    /// </summary>
    public static class PerspectiveExtensions
    {
        /// <summary>
        /// Die <paramref name="perspective"/> Produkte in Cad selektiert? Prüft nach der Perspektiven-ID!
        /// </summary>
        public static bool IsCadSelectionPerspective(this Perspective perspective) =>
            perspective is ZeichnenPerspective ||
            perspective.Id == "BeschriftenNeuPerspective" ||
            perspective.Id == "DokumentierenPerspective";

        /// <summary>
        /// Die <paramref name="perspective"/> Teilstrecken in Cad selektiert? Prüft nach der Perspektiven-ID!
        /// </summary>
        public static bool IsTeilstreckenSelectionPerspective(this Perspective perspective) => perspective.Id == EditierenPerspective.Id;

        /// <summary>
        /// Die <paramref name="perspective"/> Wasserstromfäden selektieren? Prüft nach der Perspektiven-ID!
        /// </summary>
        public static bool IsErgebnisSelectionPerspective(this Perspective perspective) =>
            perspective.Id == "TrinkwasserBerechnenPerspective" ||
            perspective.Id == "HeizungBerechnenPerspective" ||
            perspective.Id == "AbwasserBerechnenPerspective";
    }
}
