/*
 * Wraps a BauteilMerkmale so that its text is ReflectionUtils' summary of the set DataMember
 * properties; Merkmale must be set before ToString, because the summary reads its type.
 */
using System.Text;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using JetBrains.Annotations;

namespace Talrovel.Studio.Hydraulic.Erfassung.Model
{
    public class BauteilMerkmaleAdapter
    {
        public BauteilMerkmale Merkmale { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder(ReflectionUtils.ComputeSummaryOfNonNullProperties(Merkmale));
            return result.ToString();
        }
    }
}
