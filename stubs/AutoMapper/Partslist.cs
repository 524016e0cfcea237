// Stand-in for AutoMapper's old static API (small working replacement), the parts the parts-list report (016)
// calls: ForMember(..., opt => opt.Ignore()) on a created map, and Map(source, destination) onto an existing
// object, which copies the public read/write properties that are not ignored.
using System;
using System.Collections.Concurrent;
using System.Linq.Expressions;
using System.Reflection;

namespace AutoMapper
{
	public static partial class Mapper
	{
		private static readonly ConcurrentDictionary<Type, ConcurrentDictionary<string, bool>> IgnoredMembers = new ConcurrentDictionary<Type, ConcurrentDictionary<string, bool>>();

		public static void Map<TSource, TDestination>(TSource source, TDestination destination)
		{
			// The map is found by destination type alone, and a missing or non-matching map throws
			// InvalidOperationException here, where AutoMapper throws its own
			// AutoMapperMappingException.
			if (!Maps.TryGetValue(typeof(TDestination), out var quellTyp) || !quellTyp.IsInstanceOfType(source))
				throw new InvalidOperationException($"Missing map from {source.GetType().Name} to {typeof(TDestination).Name}.");
			var ignored = IgnoredMembers.GetOrAdd(typeof(TDestination), _ => new ConcurrentDictionary<string, bool>());
			foreach (var zielProperty in typeof(TDestination).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var quellProperty = quellTyp.GetProperty(zielProperty.Name, BindingFlags.Public | BindingFlags.Instance);
				// Only same-named public properties of assignable type are copied; unlike
				// AutoMapper, there is no flattening, no type conversion and no nested mapping.
				if (!ignored.ContainsKey(zielProperty.Name) && zielProperty.GetSetMethod() != null && zielProperty.GetIndexParameters().Length == 0
					&& quellProperty != null && quellProperty.CanRead && zielProperty.PropertyType.IsAssignableFrom(quellProperty.PropertyType))
					zielProperty.SetValue(destination, quellProperty.GetValue(source));
			}
		}

		internal static void Ignore(Type destination, string member) =>
			IgnoredMembers.GetOrAdd(destination, _ => new ConcurrentDictionary<string, bool>())[member] = true;
	}

	public partial interface IMemberConfigurationExpression<TSource>
	{
		void Ignore();
	}

	public partial interface IMappingExpression<TSource, TDestination>
	{
		IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions);
	}

	internal partial class MappingExpression<TSource, TDestination> : IMappingExpression<TSource, TDestination>
	{
		public IMappingExpression<TSource, TDestination> ForMember(Expression<Func<TDestination, object>> destinationMember, Action<IMemberConfigurationExpression<TSource>> memberOptions)
		{
			var options = new MemberOptions();
			memberOptions(options);
			var body = destinationMember.Body is UnaryExpression unary ? unary.Operand : destinationMember.Body;
			if (options.Ignored && body is MemberExpression member)
				Mapper.Ignore(typeof(TDestination), member.Member.Name);
			return this;
		}

		private class MemberOptions : IMemberConfigurationExpression<TSource>
		{
			public bool Ignored { get; private set; }

			public void Ignore() => Ignored = true;
		}
	}
}
