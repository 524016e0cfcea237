/*
 * Maps a Gewerk to the enum type listing its section types by comparing its Id with the three
 * Gewerk id constants of BeschriftungsKategorienProvider.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    using System;

    using Talrovel.Core.Hydraulic.Services.GewerkModel;
    using Talrovel.Core.Hydraulic.Teilstrecken;

    public static class GewerkExtensions
    {
        public static Type GetTeilstreckenEnumTyp(this Gewerk gewerk)
        {
            if (gewerk.Id == BeschriftungsKategorienProvider.TrinkwasserGewerkId)
            {
                return typeof(TeilstreckenTyp.Trinkwasser);
            }

            if (gewerk.Id == BeschriftungsKategorienProvider.HeizungsGewerkId)
            {
                return typeof(TeilstreckenTyp.Heizung);
            }

            if (gewerk.Id == BeschriftungsKategorienProvider.AbwasserGewerkId)
            {
                return typeof(TeilstreckenTyp.Abwasser);
            }

            // BeschriftungsTeilstreckenTypen calls this for every Gewerk in Gewerk.Gewerke, so
            // each one needs a mapping here or category building fails.
            throw new InvalidOperationException(
                $"GetTeilstreckenEnumTyp: das Gewerk '{gewerk}' wird (noch) nicht unterstützt.");
        }
    }
}
