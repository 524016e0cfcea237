/*
 * Returns the adapter links for extension fittings of one manufacturer, identified by a string id.
 */
using Talrovel.Common.Domaintypes;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IExtensionArmaturAdapterErmittlungsService
    {
        IEnumerable<DatanormLink> GetExtensionArmaturAdapters(string herstellerId);
    }
}
