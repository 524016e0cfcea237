// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (network file), small working replacement: a
// trade's network and its section attributes written to and read from a ".network" file in plain XML:
// <Network> <Node Id=".." X=".." Y=".." Z=".." Medium=".." /> ... <Bauteil Id="object id" SymbolId=".."
// DisplayName=".." Name=".." BauteilId=".."> <Anschluss Name=".." Medium=".." Node="node id" /> ... <Merkmale>
// (attributes, DataContract XML) </Merkmale> </Bauteil> ... <Teilstrecke> (section attributes, DataContract XML)
// </Teilstrecke> ... </Network>. Components are made again by the trade's component factory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Xml.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.PipeNetwork
{
	internal static class NetworkXmlNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Persistence.Network
{
	public partial class NetworkXmlSerializer
	{
		private readonly IBauteilFactory _bauteilFactory;

		public NetworkXmlSerializer(IBauteilFactory bauteilFactory)
		{
			_bauteilFactory = bauteilFactory;
		}

		public void SaveNetwork(IPipeNetwork netzwerk, TeilstreckenMerkmale[] teilstreckenMerkmale, string fileName)
		{
			var root = new XElement("Network",
				netzwerk.Nodes.Select(n => new XElement("Node",
					new XAttribute("Id", n.NodeId ?? string.Empty),
					new XAttribute("X", n.Position.X.ToString("R", CultureInfo.InvariantCulture)),
					new XAttribute("Y", n.Position.Y.ToString("R", CultureInfo.InvariantCulture)),
					new XAttribute("Z", n.Position.Z.ToString("R", CultureInfo.InvariantCulture)),
					new XAttribute("Medium", n.Medium))),
				netzwerk.Bauteile.Select(b => new XElement("Bauteil",
					new XAttribute("Id", b.ObjectId ?? string.Empty),
					Attribute("SymbolId", b.BauteilSymbolId),
					Attribute("DisplayName", b.DisplayName),
					Attribute("Name", b.Name),
					Attribute("BauteilId", b.BauteilId),
					b.Anschlüsse.Select(a => new XElement("Anschluss",
						Attribute("Name", a.Name),
						new XAttribute("Medium", a.Medium),
						Attribute("Node", a.Node?.NodeId))),
					b.Merkmale == null ? null : new XElement("Merkmale", new XAttribute("Type", b.Merkmale.GetType().AssemblyQualifiedName), Write(b.Merkmale)))),
				(teilstreckenMerkmale ?? new TeilstreckenMerkmale[0]).Select(m => new XElement("Teilstrecke", Write(m))));
			root.Save(fileName);
		}

		/// <summary>Fills the network with the file's nodes and components (made for the trade); returns the section attributes.</summary>
		public TeilstreckenMerkmale[] LoadNetwork(string fileName, IMutablePipeNetwork netzwerk, string gewerkId)
		{
			var root = XElement.Load(fileName);
			foreach (var node in root.Elements("Node"))
			{
				netzwerk.CreateNode((string)node.Attribute("Id"),
					new Point3D(Double(node, "X"), Double(node, "Y"), Double(node, "Z")),
					(Medium)Enum.Parse(typeof(Medium), (string)node.Attribute("Medium")));
			}
			foreach (var element in root.Elements("Bauteil"))
			{
				var anschlüsse = element.Elements("Anschluss").ToArray();
				var bauteil = _bauteilFactory.CreateBauteil((string)element.Attribute("SymbolId"), (string)element.Attribute("DisplayName"),
					(string)element.Attribute("Id"), anschlüsse.Length, gewerkId);
				bauteil.Name = (string)element.Attribute("Name");
				bauteil.BauteilId = (string)element.Attribute("BauteilId");
				var merkmale = element.Element("Merkmale");
				if (merkmale != null)
				{
					bauteil.Merkmale = (BauteilMerkmale)Read(merkmale, Type.GetType((string)merkmale.Attribute("Type"), true));
				}
				var nodes = anschlüsse.Select(a => (string)a.Attribute("Node")).Select(id => id == null ? null : netzwerk.GetNode(id)).ToArray();
				netzwerk.AddObject(bauteil, nodes);
				for (var i = 0; i < anschlüsse.Length && i < bauteil.Anschlüsse.Count; i++)
				{
					bauteil.Anschlüsse[i].Name = (string)anschlüsse[i].Attribute("Name") ?? bauteil.Anschlüsse[i].Name;
					bauteil.Anschlüsse[i].Medium = (Medium)Enum.Parse(typeof(Medium), (string)anschlüsse[i].Attribute("Medium"));
				}
			}
			return root.Elements("Teilstrecke").Select(t => (TeilstreckenMerkmale)Read(t, typeof(TeilstreckenMerkmale))).ToArray();
		}

		private static XAttribute Attribute(string name, string value) => value == null ? null : new XAttribute(name, value);

		private static double Double(XElement element, string name) => double.Parse((string)element.Attribute(name), CultureInfo.InvariantCulture);

		private static XElement Write(object value)
		{
			var document = new XDocument();
			using (var writer = document.CreateWriter())
			{
				new DataContractSerializer(value.GetType()).WriteObject(writer, value);
			}
			return document.Root;
		}

		private static object Read(XElement container, Type type)
		{
			using (var reader = container.Elements().First().CreateReader())
			{
				return new DataContractSerializer(type).ReadObject(reader);
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken.Exceptions
{
	/// <summary>Sections whose data cannot be handled.</summary>
	public partial class InvalidTeilstreckenException : Talrovel.Common.Exceptions.TalrovelException
	{
		public InvalidTeilstreckenException(Teilstrecke errorObject, Talrovel.Common.Exceptions.DitaText message, Exception innerException = null)
			: this(new[] { errorObject }, message, innerException)
		{
		}

		public InvalidTeilstreckenException(IEnumerable<Teilstrecke> errorObjects, Talrovel.Common.Exceptions.DitaText message, Exception innerException = null)
			: base(message, innerException)
		{
			Teilstrecken = errorObjects.ToArray();
		}

		public Teilstrecke[] Teilstrecken { get; }
	}
}
