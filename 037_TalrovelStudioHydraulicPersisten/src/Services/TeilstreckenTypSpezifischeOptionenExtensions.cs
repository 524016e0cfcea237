/*
 * Finds the one section-type option matching a section type and a medium.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Contracts;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    public static class TeilstreckenTypSpezifischeOptionenExtensions
    {
        /// <summary>
        /// Returns null when no entry matches. SingleOrDefault throws InvalidOperationException
        /// when several entries share the pair.
        /// </summary>
        public static ITeilstreckenTypSpezifischeOption TryGetOption(this TeilstreckenTypSpezifischeOptionen optionen, TeilstreckenTyp teilstreckenTyp, Medium medium)
        {
            return optionen.TeilstreckenTypen.Where(item => item.TeilstreckenTyp == teilstreckenTyp && item.Medium == medium)
                .SingleOrDefault();
        }
    }
}
