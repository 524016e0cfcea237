// Stand-in for the maker's accessory rules (Talrovel.Common.Partslist.Services, .Services.Accessories, .XML;
// small working replacement). A rule file:
//   <rules><rule id="R1" quantity="ProStück|ProRegel" suppressOriginal="false" optional="false">
//     <conditions><condition field="manufacturer"><value>GEB</value></condition>...</conditions>
//     <articles><article manufacturer="GEB" datanorm="4711" quantity="2" unit="Stück" /></articles></rule></rules>
// A rule matches an item whose property named by each condition's field has one of its values.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Services;
using Talrovel.Common.Partslist.Services.Accessories;
using Talrovel.Common.Partslist.XML;

namespace Talrovel.Common.Partslist.Services
{
	public enum MengenAngabe
	{
		ProStück,
		ProRegel,
	}

	public partial interface IRegel
	{
		string Id { get; }
		MengenAngabe MengenAngabeArt { get; }
		bool SuppressOriginal { get; }
		Stück[] CreateZubehörStücke(decimal menge);
	}
}

namespace Talrovel.Common.Partslist.Services.Accessories
{
	public partial class Regel : IRegel
	{
		private readonly rule _rule;

		public Regel(rule rule)
		{
			_rule = rule;
		}

		public string Id => _rule.id;
		public MengenAngabe MengenAngabeArt => _rule.quantity;
		public bool SuppressOriginal => _rule.suppressOriginal;
		public condition[] Conditions => _rule.conditions ?? new condition[0];

		public Stück[] CreateZubehörStücke(decimal menge) =>
			(_rule.articles ?? new article[0]).Select(a => new Stück
			{
				DatanormLink = new DatanormLink(a.manufacturer, a.datanorm),
				Menge = (double)(a.quantity * menge),
				MengenEinheit = a.unit,
			}).ToArray();
	}

	public static partial class XmlRegelReader
	{
		public static Regel[] LoadRegeln(string[] files, bool mitOptionalemZubehör)
		{
			var serializer = new XmlSerializer(typeof(rules));
			return files.SelectMany(file =>
			{
				using (var reader = new StreamReader(file))
				{
					return ((rules)serializer.Deserialize(reader)).rule ?? new rule[0];
				}
			}).Where(r => mitOptionalemZubehör || !r.optional).Select(r => new Regel(r)).ToArray();
		}
	}
}

namespace Talrovel.Common.Partslist.XML
{
	[XmlRoot("rules")]
	public partial class rules
	{
		[XmlElement("rule")]
		public rule[] rule { get; set; }
	}

	public partial class rule
	{
		[XmlAttribute] public string id { get; set; }
		[XmlAttribute] public MengenAngabe quantity { get; set; }
		[XmlAttribute] public bool suppressOriginal { get; set; }
		[XmlAttribute] public bool optional { get; set; }
		[XmlArray("conditions"), XmlArrayItem("condition")] public condition[] conditions { get; set; }
		[XmlArray("articles"), XmlArrayItem("article")] public article[] articles { get; set; }
	}

	public partial class condition
	{
		[XmlAttribute] public string field { get; set; }
		[XmlElement("value")] public string[] value { get; set; }
	}

	public partial class article
	{
		[XmlAttribute] public string manufacturer { get; set; }
		[XmlAttribute] public string datanorm { get; set; }
		[XmlAttribute] public decimal quantity { get; set; } = 1;
		[XmlAttribute] public string unit { get; set; } = "Stück";
	}
}
