// Stand-in for the maker's component library panel Talrovel.Core.BauteilLibrary.UI (view model): the library's
// components filtered by layer and graphic type, and the user's favourite symbols, a small working replacement
// kept one symbol id a line in "BauteilFavoriten.txt" of the user's configuration folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Core.BauteilLibrary.Contracts;

namespace Talrovel.Core.BauteilLibrary.UI.ViewModels
{
	public partial class BauteilLibraryViewModel
	{
		public const string FavouritesFileName = "BauteilFavoriten.txt";

		private readonly string _favouritesFile;

		public BauteilLibraryViewModel(IEnumerable<IComponent> components, IEnumerable<IBauteilGruppe> bauteilGruppen, string userConfigDirectory)
		{
			Components = components?.ToList() ?? new List<IComponent>();
			BauteilGruppen = bauteilGruppen?.ToList() ?? new List<IBauteilGruppe>();
			_favouritesFile = userConfigDirectory == null ? null : Path.Combine(userConfigDirectory, FavouritesFileName);
			if (_favouritesFile != null && File.Exists(_favouritesFile))
			{
				Favourites.AddRange(File.ReadAllLines(_favouritesFile).Where(l => l.Trim().Length > 0));
			}
		}

		public List<IComponent> Components { get; }

		public List<IBauteilGruppe> BauteilGruppen { get; }

		/// <summary>Ids of the user's favourite symbols.</summary>
		public List<string> Favourites { get; } = new List<string>();

		public bool UseLastSymbolAsGroupActiveSymbol { get; set; }

		public bool ClearSymbolFilteronInsterSymbol { get; set; }

		/// <summary>The layer the shown symbols belong to.</summary>
		public string Layer { get; set; }

		/// <summary>The graphic type (drawing type) the shown symbols belong to.</summary>
		public string GraphicType { get; set; }

		public event EventHandler<IComponent> SymbolClick;

		public void OnSymbolClick(IComponent component) => SymbolClick?.Invoke(this, component);

		/// <summary>Empties the favourites and stores the empty list.</summary>
		public void ClearFavourites()
		{
			Favourites.Clear();
			if (_favouritesFile != null)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(_favouritesFile));
				File.WriteAllLines(_favouritesFile, Favourites);
			}
		}
	}
}
