/*
 * Shows a TeilstreckenMerkmale as its TeilstreckenId, then the ReflectionUtils summary. The
 * summary leaves out TeilstreckenId so it appears once, as in "7: A=x", and it is not JSON.
 */
using System.Runtime.CompilerServices;
using Talrovel.Core.Hydraulic.Teilstrecken;
using JetBrains.Annotations;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    internal class TeilstreckenMerkmaleAdapter
    {
        public TeilstreckenMerkmale Merkmale { get; }

        public TeilstreckenMerkmaleAdapter(TeilstreckenMerkmale merkmale)
        {
            Merkmale = merkmale;
        }

        public override string ToString()
        {
            var json = ReflectionUtils.ComputeSummaryOfNonNullProperties(Merkmale, new [] {"TeilstreckenId"});
            
            return $"{Merkmale.TeilstreckenId}: {json}";
        }
    }
}
