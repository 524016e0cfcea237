// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the ratio value type (a share, 1 = 100 %).
namespace Talrovel.Common.Domaintypes
{
	[System.Serializable]
	public partial struct Verhältnis
	{
		public Verhältnis(double wert)
		{
			Wert = wert;
		}

		public double Wert { get; }
	}
}
