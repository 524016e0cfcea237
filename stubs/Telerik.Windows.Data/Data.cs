// Stand-in for Telerik UI for WPF, Telerik.Windows.Data.dll: filter and group descriptors and the aggregate function
// base of the grid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Telerik.Windows.Data
{
	public enum FilterOperator
	{
		Contains
	}

	public partial interface IFilterDescriptor
	{
	}

	public partial class CompositeFilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
	{
		public void AddRange(IEnumerable<IFilterDescriptor> items)
		{
			foreach (var item in items)
			{
				Add(item);
			}
		}
	}

	public partial class GroupDescriptor
	{
		public string Member { get; set; }
	}

	public partial class GroupDescriptorCollection : ObservableCollection<GroupDescriptor>
	{
	}

	public abstract partial class AggregateFunction
	{
	}

	/// <summary>An aggregate found by name on a type of extension methods.</summary>
	public abstract partial class EnumerableSelectorAggregateFunction : AggregateFunction
	{
		protected abstract string AggregateMethodName { get; }

		protected virtual Type ExtensionMethodsType => typeof(System.Linq.Enumerable);
	}
}
