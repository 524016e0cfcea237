// Stand-in for AutoMapper's static API of versions up to 4.x (Mapper.CreateMap/Map; not served, later
// versions dropped it). Small working replacement: a map copies every readable source property to the
// writable destination property of the same name and an assignable type.
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace AutoMapper
{
	public static partial class Mapper
	{
		private static readonly ConcurrentDictionary<Type, Type> Maps = new ConcurrentDictionary<Type, Type>();

		public static IMappingExpression<TSource, TDestination> CreateMap<TSource, TDestination>()
		{
			Maps[typeof(TDestination)] = typeof(TSource);
			return new MappingExpression<TSource, TDestination>();
		}

		public static TDestination Map<TDestination>(object source)
		{
			if (source == null) return default(TDestination);
			if (!Maps.TryGetValue(typeof(TDestination), out var quellTyp) || !quellTyp.IsInstanceOfType(source))
				throw new InvalidOperationException($"Missing map from {source.GetType().Name} to {typeof(TDestination).Name}. Create using Mapper.CreateMap<{source.GetType().Name}, {typeof(TDestination).Name}>.");
			var ziel = Activator.CreateInstance<TDestination>();
			var quellProperties = quellTyp.GetProperties()
				.Concat(quellTyp.IsInterface ? quellTyp.GetInterfaces().SelectMany(i => i.GetProperties()) : Enumerable.Empty<System.Reflection.PropertyInfo>())
				.Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
				.GroupBy(p => p.Name).Select(g => g.First()).ToArray();
			foreach (var zielProperty in typeof(TDestination).GetProperties().Where(p => p.CanWrite))
			{
				var quellProperty = quellProperties.FirstOrDefault(p => p.Name == zielProperty.Name && zielProperty.PropertyType.IsAssignableFrom(p.PropertyType));
				if (quellProperty != null) zielProperty.SetValue(ziel, quellProperty.GetValue(source));
			}
			return ziel;
		}
	}
}
