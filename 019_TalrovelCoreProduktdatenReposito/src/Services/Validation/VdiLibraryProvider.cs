/*
 * Turns Datanorm-linked component data into product adapters through the inherited provider logic,
 * and turns any failure into a message for the caller instead of an exception.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Produktdaten.Vdi3805Provider;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDIErweiterungen.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Produktdaten.Repository.Services.Validation
{
	public class VdiLibraryProvider : VdiDatenProviderBase
	{

		public VdiLibraryProvider(IVdiDatenProviderErweiterungsRepository vdiDatenProviderErweiterungsRepository, IHerstellerRepository herstellerRepository):base(vdiDatenProviderErweiterungsRepository, herstellerRepository)
		{
		}

		public IEnumerable<IProdukt> TryCreateAdapters(int blattNummer, DatanormLink datanormLink, IEnumerable<Bauteildaten> bauteildaten,  List<string> messages)
		{
			try
			{
				// The GetErweiterungsVorlaufdaten lookup by manufacturer and sheet number runs
				// inside the try, so its failures are caught as well.
				return CreateAdapters(datanormLink, bauteildaten, GetErweiterungsVorlaufdaten(datanormLink.HerstellerId, blattNummer));
			}
			catch (Exception e)
			{
				messages.Add($"Artikel: '{datanormLink.ArtikelId}': Fehler beim Erzeugen des Adapters. Exception: {e.Message}");
				// Returning an empty sequence lets callers go on with other articles.
				return Enumerable.Empty<IProdukt>();
			}			
		}
	}
}
