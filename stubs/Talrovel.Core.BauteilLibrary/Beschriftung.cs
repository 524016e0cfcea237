// Stand-in for the component library Talrovel.Core.BauteilLibrary: what the labelling (006) reads of the registered
// component classes: the registration attribute with the label categories, the class infos of the factory.
using System;

namespace Talrovel.Core.BauteilLibrary.Attributes
{
	/// <summary>Registers a component class; BeschriftungsId names its label categories separated by ';'.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public partial class BauteilRegistrationAttribute : Attribute
	{
		public string BeschriftungsId { get; set; }

		/// <summary>The label type of a component class (its short name).</summary>
		public static string GetBeschriftungsTyp(Type bauteilType) => bauteilType.Name;
	}
}

namespace Talrovel.Core.BauteilLibrary.Repositories
{
	/// <summary>A registered component class.</summary>
	public partial class BauteilKlassenInfo
	{
		public Type BauteilType { get; set; }
	}
}
