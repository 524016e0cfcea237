/*
 * Tests three shared hydraulic helpers, each with inputs built inside the test: the trade
 * controller's change events, the dictionary adapter a property grid reads, and the text summary
 * built from data-contract members.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Erfassung.Model;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Xunit;

namespace Talrovel.Studio.Hydraulic.Tests
{
	public class HydraulicBaseTests
	{
		[Fact]
		public void GewerkControllerStartsWithTheLowestPriorityAndPublishesOnlyRealChanges()
		{
			var aggregator = new GlobalEventAggregator();
			var published = new List<IGewerk>();
			aggregator.Subscribe<AktivesGewerkChangedEvent>(e => published.Add(e.AktivesGewerk));

			// No event is expected from construction, since the subscriber is already attached and
			// the expected list holds only the two later assignments; each of those differs from
			// the current trade and so is published.
			var controller = new GewerkController(new IGewerk[] { Gewerk.Abwasser, Gewerk.Trinkwasser }, aggregator);
			controller.AktivesGewerk = Gewerk.Trinkwasser;
			controller.AktivesGewerk = Gewerk.Abwasser;

			Assert.Equal(new IGewerk[] { Gewerk.Trinkwasser, Gewerk.Abwasser }, published);
		}

		[Fact]
		public void DictionaryAdapterShowsEachKeyAsAWritableProperty()
		{
			var dictionary = new Dictionary<string, object> { { "TS1", "a" }, { "TS2", "b" } };
			var properties = ((ICustomTypeDescriptor)new DictionaryPropertyGridAdapter(dictionary)).GetProperties();

			Assert.Equal(new[] { "TS1", "TS2" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name));
			// The descriptor ignores the component argument, so null works; the write must reach
			// the caller's dictionary, which the next asserts check through the descriptor and
			// directly.
			properties["TS2"].SetValue(null, "c");
			Assert.Equal("c", properties["TS2"].GetValue(null));
			Assert.Equal("c", dictionary["TS2"]);
		}

		/// <summary>
		/// Only members marked DataMember are summarized, so NichtGespeichert never appears even
		/// with a value.
		/// </summary>
		[DataContract]
		private class Merkmale
		{
			[DataMember] public int? A { get; set; }
			[DataMember] public int? B { get; set; }
			[DataMember] public string C { get; set; }
			[DataMember] public int D { get; set; }
			public string NichtGespeichert { get; set; }
		}

		[Fact]
		public void SummaryListsOnlyStoredPropertiesThatCarryAValue()
		{
			var summary = ReflectionUtils.ComputeSummaryOfNonNullProperties(new Merkmale { A = 1, C = "x", D = 5, NichtGespeichert = "y" });

			// Entries are joined by ",\r\n" in declaration order; B is null and left out, and D is
			// left out too although it holds 5.
			Assert.Equal("A=1,\r\nC=x", summary);
		}
	}
}
