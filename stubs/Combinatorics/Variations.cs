// Stand-in for the Combinatorics library (Combinatorics.Collections, not served). Small working
// replacement: ordered selections (variations) of k items, with or without repetition, enumerated lazily.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Combinatorics.Collections
{
	public enum GenerateOption
	{
		WithoutRepetition,
		WithRepetition
	}

	public partial class Variations<T> : IEnumerable<IList<T>>
	{
		private readonly IList<T> _werte;
		private readonly int _anzahl;
		private readonly GenerateOption _option;

		public Variations(IEnumerable<T> werte, int anzahl, GenerateOption option)
		{
			_werte = werte.ToList();
			_anzahl = anzahl;
			_option = option;
		}

		public long Count
		{
			get
			{
				long n = _werte.Count, count = 1;
				for (var i = 0; i < _anzahl; i++) count *= _option == GenerateOption.WithRepetition ? n : Math.Max(0, n - i);
				return count;
			}
		}

		public IEnumerator<IList<T>> GetEnumerator() => Erzeuge(new List<int>()).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

		private IEnumerable<IList<T>> Erzeuge(List<int> gewählt)
		{
			if (gewählt.Count == _anzahl)
			{
				yield return gewählt.Select(i => _werte[i]).ToList();
				yield break;
			}
			for (var i = 0; i < _werte.Count; i++)
			{
				if (_option == GenerateOption.WithoutRepetition && gewählt.Contains(i)) continue;
				gewählt.Add(i);
				foreach (var v in Erzeuge(gewählt)) yield return v;
				gewählt.RemoveAt(gewählt.Count - 1);
			}
		}
	}
}
