// Stand-in for the maker's Talrovel.Common.Services (outside code): the code annotation the waste-water trade (023)
// marks values that may be null with.
using System;

namespace Talrovel.Common.Services.Contracts.Annotations
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class CanBeNullAttribute : Attribute
	{
	}
}
