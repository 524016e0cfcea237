using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    /// <summary>
    /// A chain of adapters joining two connections, with its cost; or the reason none was found.
    /// </summary>
    public class AdapterKombination
    {
        public IEnumerable<GerichteterAdapter> Adapters { get; set; }
        public double Kosten { get; set; }
        public bool HatNennweitenVerjüngung { get; set; }
        public Exception Exception { get; set; }
        public bool OptimaleKombinationGefunden { get; set; }

        /// <summary>
        /// Reverses the chain, so it runs from the other end; each adapter turns round with it.
        /// </summary>
        public void Drehe()
        {
            Adapters = Adapters.Reverse().Select(a => new GerichteterAdapter(a.Adapter, !a.IsGedreht)).ToArray();
        }

        /// <summary>
        /// Puts reduction chains in front of and behind the chain (either may be null).
        /// </summary>
        public void ErgänzeReduzierungen(GerichteterAdapter[] reduzierungenVorne, GerichteterAdapter[] reduzierungenHinten)
        {
            Adapters = (reduzierungenVorne ?? new GerichteterAdapter[0]).Concat(Adapters).Concat(reduzierungenHinten ?? new GerichteterAdapter[0]).ToArray();
        }
    }

    /// <summary>
    /// An adapter of a chain; turned when it is entered through its second connection.
    /// </summary>
    public class GerichteterAdapter
    {
        public GerichteterAdapter(IAdapter adapter, bool isGedreht)
        {
            Adapter = adapter;
            IsGedreht = isGedreht;
        }

        public IAdapter Adapter { get; }
        public bool IsGedreht { get; }
    }
}
