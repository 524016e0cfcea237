/*
 * Picks an AdapterKombination that joins two connections from the given adapter links; by default,
 * same-form socket-nipple matches are off, DN extension is on and the extended DN range is null.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IAdapterErmittlungsService
    {
        AdapterKombination GetAdapters(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2, IEnumerable<DatanormLink> availableAdapters, bool erlaubeGleicheFormBeiMuffeNippel = false, bool erlaubeDnErweiterung = true, int? erweiterterDnBereich = null);
    }
}
