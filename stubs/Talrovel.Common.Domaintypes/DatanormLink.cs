// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the link of an article to its
// manufacturer's Datanorm data, a value compared by manufacturer and article number.
using System;

namespace Talrovel.Common.Domaintypes
{
	[System.Runtime.Serialization.DataContract]
	public partial class DatanormLink : IEquatable<DatanormLink>
	{
		public static readonly DatanormLink Empty = new DatanormLink(string.Empty, string.Empty);

		public DatanormLink(string herstellerId, string artikelId)
		{
			HerstellerId = herstellerId;
			ArtikelId = artikelId;
		}

		[System.Runtime.Serialization.DataMember(Order = 0)]
		public string HerstellerId { get; private set; }

		[System.Runtime.Serialization.DataMember(Order = 1)]
		public string ArtikelId { get; private set; }

		public bool Equals(DatanormLink other) =>
			!(other is null) && HerstellerId == other.HerstellerId && ArtikelId == other.ArtikelId;

		public override bool Equals(object obj) => Equals(obj as DatanormLink);

		public override int GetHashCode() => ((HerstellerId ?? "").GetHashCode() * 397) ^ (ArtikelId ?? "").GetHashCode();

		public static bool operator ==(DatanormLink a, DatanormLink b) => a is null ? b is null : a.Equals(b);

		public static bool operator !=(DatanormLink a, DatanormLink b) => !(a == b);

		public override string ToString() => $"{HerstellerId}-{ArtikelId}";
	}
}
