using System;
using System.Collections.Generic;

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
