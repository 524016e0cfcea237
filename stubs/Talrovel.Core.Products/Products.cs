// Stand-in for the maker's product data Talrovel.Core.Products: the product data of all manufacturers (the product
// sequences of the components per trade).
using System.Collections.Generic;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;

namespace Talrovel.Core.Products
{
	public partial interface IUnfilteredProductData
	{
		IGewerksProduktfolgenGruppenRepository GewerksProduktfolgenGruppenRepository { get; }
	}

	public partial interface IGewerksProduktfolgenGruppenRepository
	{
		/// <summary>The product sequences of a component symbol for a trade.</summary>
		ProduktfolgenGruppe GetProduktfolgenGruppe(string symbolId, string gewerkId);
	}
}

namespace Talrovel.Core.BauteilLibrary.Model.Produktfolgen
{
	public partial class ProduktfolgenGruppe
	{
		public List<Produktfolge> Produktfolgen { get; set; } = new List<Produktfolge>();
	}

	public partial class Produktfolge
	{
		public string Id { get; set; }
	}
}

namespace Talrovel.Core.Products
{
	using System;
	using System.IO;
	using System.Linq;
	using Talrovel.Common.Installation;
	using Talrovel.Common.UiServices.Progress;

	/// <summary>
	/// The product data of all manufacturers in the program data folder for a product variant: the VDI 3805 files
	/// (*.vdi) of each manufacturer folder (Hersteller\&lt;id&gt;) read into one catalogue, whose products (020) and
	/// catalogue entries (019) it gives.
	/// </summary>
	public partial class UnfilteredProductData : IUnfilteredProductData
	{
		public UnfilteredProductData(string programDataFolder, Derivat derivat)
		{
			ProgramDataFolder = programDataFolder;
			Derivat = derivat;
			HerstellerRepository = new Talrovel.Core.HerstellerLibrary.Model.HerstellerRepository(programDataFolder);
			var library = new Talrovel.VDI3805.Vdi3805Library();
			foreach (var ordner in Directory.GetDirectories(Path.Combine(programDataFolder, "Hersteller")).OrderBy(o => o))
			{
				foreach (var datei in Directory.GetFiles(ordner, "*.vdi").OrderBy(d => d)) library.Load(datei);
			}
			var erweiterungen = new Talrovel.VDIErweiterungen.Repositories.VdiDatenProviderErweiterungsRepository(Path.Combine(programDataFolder, "Manufacturer"), true);
			TechnischeDatenRepository = new Talrovel.Core.Produktdaten.Repository.Repositories.TechnischeDatenRepository(
				new Talrovel.Core.Produktdaten.ITechnischeDatenProvider[] { new Talrovel.Core.Produktdaten.Vdi3805Provider.VdiDatenProvider(HerstellerRepository, library, erweiterungen) },
				new ProgressManager());
			VdiRepository = new Talrovel.Core.Produktdaten.Repository.Repositories.VdiRepository(library, HerstellerRepository);
		}

		public string ProgramDataFolder { get; }

		public Derivat Derivat { get; }

		public IGewerksProduktfolgenGruppenRepository GewerksProduktfolgenGruppenRepository { get; set; }

		public Talrovel.Core.Produktdaten.Repositories.ITechnischeDatenRepository TechnischeDatenRepository { get; set; }

		public Talrovel.Core.HerstellerLibrary.Contracts.IHerstellerRepository HerstellerRepository { get; set; }

		public event EventHandler<ProgressEvent> Progress;
	}

	public partial interface IProductServices
	{
	}

	/// <summary>Services on the product data (product lookup, pictures).</summary>
	public partial class ProductServices : IProductServices
	{
		public ProductServices(IUnfilteredProductData productData, string programDataFolder)
		{
			ProductData = productData;
		}

		public IUnfilteredProductData ProductData { get; }

		public event EventHandler<ProgressEvent> Progress;
	}
}
