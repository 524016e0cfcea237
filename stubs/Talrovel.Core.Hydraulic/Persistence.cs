// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (attributes stored in CAD objects): the
// attributes of a component and of the sections through it, kept as an XML blob in the CAD object's data (working
// replacement of the kernel's binary format).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Persistence
{
	/// <summary>A blob of binary data kept somewhere (e.g. in a CAD object).</summary>
	public partial interface IBlobStore
	{
		byte[] TryGetBlob();

		void SaveBlob(byte[] bytes);
	}

	/// <summary>Attributes stored in a CAD object: of its component and of the sections through it (by built-in part id).</summary>
	[Serializable]
	public partial class CadEntityMerkmale
	{
		public BauteilMerkmale BauteilMerkmale { get; set; }

		public IDictionary<string, TeilstreckenMerkmale> EinbauteilTeilstreckenMerkmale { get; set; }
	}

	/// <summary>Section attributes read from a CAD object during a capture.</summary>
	public partial class ErfassteTeilstreckenMerkmale
	{
		public ErfassteTeilstreckenMerkmale(IDictionary<string, TeilstreckenMerkmale> merkmale, bool istErstmaligeErfassung)
		{
			Merkmale = merkmale ?? new Dictionary<string, TeilstreckenMerkmale>();
			IstErstmaligeErfassung = istErstmaligeErfassung;
		}

		public IDictionary<string, TeilstreckenMerkmale> Merkmale { get; }

		public bool IstErstmaligeErfassung { get; }
	}

	/// <summary>Reads and writes the attributes blob of a CAD object.</summary>
	public partial class IronPersistenceMerkmaleController
	{
		private static DataContractSerializer Serializer(params Type[] merkmaleTypes)
			=> new DataContractSerializer(typeof(CadEntityMerkmale), merkmaleTypes.Where(t => t != null).Distinct());

		/// <summary>The attributes in the blob (null: none stored); bauteilMerkmaleType is the type of the component attributes.</summary>
		public CadEntityMerkmale TryGetIronPersistenceMerkmale(IBlobStore blobStore, Type bauteilMerkmaleType)
		{
			var blob = blobStore.TryGetBlob();
			if (blob == null || blob.Length == 0)
			{
				return null;
			}
			using (var stream = new MemoryStream(blob))
			{
				return (CadEntityMerkmale)Serializer(bauteilMerkmaleType).ReadObject(stream);
			}
		}

		public void SaveIronPersistenceBauteilUndTeilstreckenMerkmale(CadEntityMerkmale merkmale, IBlobStore blobStore, componentKind componentKind)
		{
			using (var stream = new MemoryStream())
			{
				Serializer(merkmale.BauteilMerkmale?.GetType()).WriteObject(stream, merkmale);
				blobStore.SaveBlob(stream.ToArray());
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.Persistence.Exceptions
{
	/// <summary>No data block type is mapped for an attribute type.</summary>
	public partial class MissingDataBlockTypeMappingException : Exception
	{
		public MissingDataBlockTypeMappingException(string message) : base(message)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Persistence.Merkmale
{
	/// <summary>Objects that finish their state after they were read.</summary>
	public partial interface IDeserializable
	{
		void OnDeserialize();
	}
}
