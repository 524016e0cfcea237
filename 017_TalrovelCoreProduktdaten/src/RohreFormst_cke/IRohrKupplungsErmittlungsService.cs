/*
 * Finds the AdapterKombination that couples a given pipe from the available adapter links.
 */
using Talrovel.Common.Domaintypes;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IRohrKupplungsErmittlungsService
    {
        AdapterKombination GetRohrKupplung(IRohr rohr, IEnumerable<DatanormLink> availableAdapters);
    }
}
