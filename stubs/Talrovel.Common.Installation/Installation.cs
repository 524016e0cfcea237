// Stand-in for the maker's installation information Talrovel.Common.Installation: the installed product variant
// (Derivat), which selects the product data. The host has no installation record here: no variant is set.
namespace Talrovel.Common.Installation
{
	/// <summary>A product variant (e.g. a country edition) by its code.</summary>
	public partial class Derivat
	{
		public Derivat(string code)
		{
			Code = code;
		}

		public string Code { get; }

		public override string ToString() => Code;
	}

	public partial class Installation
	{
		public string Derivat { get; set; }
	}

	public partial class InstallationInfo
	{
		public virtual Installation Installation { get; set; } = new Installation();

		public virtual Derivat GetDerivat() => new Derivat(Installation?.Derivat);
	}
}
