// Stand-in for the maker's article catalogue Talrovel.Material: the catalogue's manufacturers, handed on to the
// manufacturer library of the program data (014).
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Material.Articles.Contract.Model;

namespace Talrovel.Material.Articles.Contract.Repositories
{
	public partial class ManufacturerRepository : IManufacturerRepository
	{
		private readonly IHerstellerRepository _herstellerRepository;

		public ManufacturerRepository(IHerstellerRepository herstellerRepository)
		{
			_herstellerRepository = herstellerRepository;
		}

		public IEnumerable<Manufacturer> GetManufacturers() =>
			_herstellerRepository.HerstellerListe.Select(h => new Manufacturer { Id = h.HerstellerId, Name = h.Name });

		public Manufacturer TryGetManufacturer(string herstellerId) => GetManufacturers().FirstOrDefault(m => m.Id == herstellerId);
	}
}
