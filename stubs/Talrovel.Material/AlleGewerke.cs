// Stand-in for the maker's article catalogue Talrovel.Material: the manufacturers of the catalogue, as ValidateVdi
// (033) offers them for a VDI file whose manufacturer is not known.
using System.Collections.Generic;

namespace Talrovel.Material.Articles.Contract.Model
{
	public partial class Manufacturer
	{
		public string Id { get; set; }

		public override string ToString() => Name;
	}
}

namespace Talrovel.Material.Articles.Contract.Repositories
{
	using Talrovel.Material.Articles.Contract.Model;

	public partial interface IManufacturerRepository
	{
		IEnumerable<Manufacturer> GetManufacturers();
	}
}
