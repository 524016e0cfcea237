// Stand-in for the maker's object persistence Talrovel.Core.PinkPersistence (working replacement): objects are
// written to and read from XML files (DataContractSerializer, object references kept). A "map" names the types a
// kind of file may hold and its version; the maps lie as <map>.pinkmap files in the application's Persistence
// folder (written by the CreatePersistenceMaps command). A file records the map and version it was written with; a
// type of the map that the serializer can't handle is left out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Talrovel.Common;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Exceptions;
using Talrovel.Core.PinkPersistence.Schema;

namespace Talrovel.Core.PinkPersistence
{
	/// <summary>Version of a map (major.minor.patch).</summary>
	public partial class SemanticVersion : IComparable<SemanticVersion>
	{
		public SemanticVersion(int major, int minor, int patch)
		{
			Major = major;
			Minor = minor;
			Patch = patch;
		}

		public int Major { get; }
		public int Minor { get; }
		public int Patch { get; }

		public static SemanticVersion Parse(string text)
		{
			var parts = (text ?? "0.0.0").Split('.').Select(int.Parse).Concat(new[] { 0, 0, 0 }).ToArray();
			return new SemanticVersion(parts[0], parts[1], parts[2]);
		}

		public int CompareTo(SemanticVersion other)
		{
			if (other == null) return 1;
			var c = Major.CompareTo(other.Major);
			if (c == 0) c = Minor.CompareTo(other.Minor);
			if (c == 0) c = Patch.CompareTo(other.Patch);
			return c;
		}

		public static bool operator >(SemanticVersion a, SemanticVersion b) => a != null && a.CompareTo(b) > 0;
		public static bool operator <(SemanticVersion a, SemanticVersion b) => b != null && b.CompareTo(a) > 0;

		public override string ToString() => $"{Major}.{Minor}.{Patch}";
	}

	/// <summary>Reads and writes objects of the types of one map.</summary>
	public partial class PinkSerializer
	{
		private const string RootName = "Pink";

		public PinkSerializer(PinkMap map)
		{
			Map = map;
		}

		public PinkMap Map { get; }

		private DataContractSerializer CreateSerializer(Type rootType)
		{
			return new DataContractSerializer(typeof(object), new DataContractSerializerSettings
			{
				KnownTypes = Map.Types.Where(CanSerialize).Concat(new[] { rootType }).Distinct(),
				PreserveObjectReferences = true
			});
		}

		/// <summary>Whether the serializer can handle the type; a map's type it can't handle is left out, so it does not stop the whole file.</summary>
		private static bool CanSerialize(Type type)
		{
			try
			{
				return new XsdDataContractExporter().CanExport(type);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Serialize(object model, Stream stream)
		{
			using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
			{
				writer.WriteStartElement(RootName);
				writer.WriteAttributeString("map", Map.Name);
				writer.WriteAttributeString("version", Map.Version.ToString());
				CreateSerializer(model.GetType()).WriteObject(writer, model);
				writer.WriteEndElement();
			}
		}

		/// <summary>Reads an object written by Serialize; version: the map version it was written with.</summary>
		public T Deserialize<T>(Stream stream, out SemanticVersion version)
		{
			using (var reader = XmlReader.Create(stream))
			{
				reader.MoveToContent();
				version = SemanticVersion.Parse(reader.GetAttribute("version"));
				reader.ReadStartElement(RootName);
				reader.MoveToContent();
				return (T)CreateSerializer(typeof(T)).ReadObject(reader);
			}
		}

		public string SerializeToString(object model)
		{
			using (var stream = new MemoryStream())
			{
				Serialize(model, stream);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public T DeserializeFromString<T>(string text)
		{
			using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
			{
				return Deserialize<T>(stream, out _);
			}
		}
	}
}

namespace Talrovel.Core.PinkPersistence.Schema
{
	/// <summary>The types of one kind of file and its version.</summary>
	public partial class PinkMap
	{
		public PinkMap(string name, SemanticVersion version, IEnumerable<Type> types)
		{
			Name = name;
			Version = version;
			Types = types.ToArray();
		}

		public string Name { get; }

		public SemanticVersion Version { get; }

		public Type[] Types { get; }

		public void WriteToFile(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			var name = Path.GetFileNameWithoutExtension(path);
			new XElement("PinkMap",
				new XAttribute("name", name),
				new XAttribute("version", Version.ToString()),
				Types.Select(t => new XElement("Type", new XAttribute("name", t.AssemblyQualifiedName ?? t.FullName))))
				.Save(path);
		}

		/// <summary>Reads a map file; types that cannot be loaded here are left out.</summary>
		public static PinkMap ReadFromFile(string path)
		{
			var root = XElement.Load(path);
			var types = root.Elements("Type").Select(e => Type.GetType((string)e.Attribute("name"), false)).Where(t => t != null && !t.ContainsGenericParameters);
			return new PinkMap((string)root.Attribute("name") ?? Path.GetFileNameWithoutExtension(path), SemanticVersion.Parse((string)root.Attribute("version")), types);
		}
	}

	public static partial class PinkMapBuilder
	{
		public static PinkMap CreateMapForTypes(Type[] types, SemanticVersion version) => new PinkMap(null, version, types);
	}
}

namespace Talrovel.Core.PinkPersistence.Exceptions
{
	public partial class PinkPersistanceException : Exception
	{
		public PinkPersistanceException(string message) : base(message)
		{
		}

		public PinkPersistanceException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>The file was written with a newer map version than this program knows.</summary>
	public partial class CannotLoadNewVersionException : PinkPersistanceException
	{
		public CannotLoadNewVersionException(string message) : base(message)
		{
		}
	}
}

namespace Talrovel.Core.PinkPersistence.Utils
{
	public partial interface IPinkImportUtils
	{
		Optional<T> LoadModel<T>(string fileName, PinkArchiv archive, string mapName) where T : new();

		Optional<T> LoadModel<T>(string fileName, PinkArchiv archive, string mapName, out SemanticVersion currentVersion, out SemanticVersion mostRecentVersion) where T : new();

		PinkSerializer CreatePinkSerializer(string mapName);
	}

	public partial interface IPinkExportUtils
	{
		void SaveObjectToFile(object model, string fileName, PinkArchiv archive, string mapName);

		void SaveObjectToFile(object model, string path, string mapName);

		void SaveGraphViz(object model, string path, string mapName);
	}

	/// <summary>Finds the maps in the persistence folder.</summary>
	public abstract partial class PinkUtilsBase
	{
		protected PinkUtilsBase(string persistenceFolder)
		{
			PersistenceFolder = persistenceFolder;
		}

		public string PersistenceFolder { get; }

		/// <summary>The map of the folder; without a map file, an empty map of version 0.0.0.</summary>
		protected PinkMap GetMap(string mapName)
		{
			var path = Path.Combine(PersistenceFolder.Replace('\\', Path.DirectorySeparatorChar), mapName + ".pinkmap");
			return File.Exists(path) ? PinkMap.ReadFromFile(path) : new PinkMap(mapName, new SemanticVersion(0, 0, 0), new Type[0]);
		}

		public PinkSerializer CreatePinkSerializer(string mapName) => new PinkSerializer(GetMap(mapName));
	}

	public partial class PinkImportUtils : PinkUtilsBase, IPinkImportUtils
	{
		public PinkImportUtils(string persistenceFolder) : base(persistenceFolder)
		{
		}

		public Optional<T> LoadModel<T>(string fileName, PinkArchiv archive, string mapName) where T : new()
		{
			return LoadModel<T>(fileName, archive, mapName, out _, out _);
		}

		/// <summary>None when the archive has no such file; throws CannotLoadNewVersionException for a file newer than the map.</summary>
		public Optional<T> LoadModel<T>(string fileName, PinkArchiv archive, string mapName, out SemanticVersion currentVersion, out SemanticVersion mostRecentVersion) where T : new()
		{
			var path = archive.ProvidePath(fileName + ".xml");
			var map = GetMap(mapName);
			mostRecentVersion = map.Version;
			currentVersion = null;
			if (!File.Exists(path))
			{
				return Optional<T>.None();
			}
			using (var stream = File.OpenRead(path))
			{
				var model = new PinkSerializer(map).Deserialize<T>(stream, out currentVersion);
				if (currentVersion > mostRecentVersion && mostRecentVersion.CompareTo(new SemanticVersion(0, 0, 0)) != 0)
				{
					throw new CannotLoadNewVersionException($"Die Datei '{fileName}' wurde mit der neueren Version {currentVersion} der Map '{mapName}' geschrieben.");
				}
				return Optional<T>.Some(model);
			}
		}
	}

	public partial class PinkExportUtils : PinkUtilsBase, IPinkExportUtils
	{
		public PinkExportUtils(string persistenceFolder) : base(persistenceFolder)
		{
		}

		public void SaveObjectToFile(object model, string fileName, PinkArchiv archive, string mapName)
		{
			SaveObjectToFile(model, archive.ProvidePath(fileName + ".xml"), mapName);
		}

		public void SaveObjectToFile(object model, string path, string mapName)
		{
			using (var stream = File.Create(path))
			{
				CreatePinkSerializer(mapName).Serialize(model, stream);
			}
		}

		/// <summary>Writes the object graph (objects and the references between them) as a GraphViz file.</summary>
		public void SaveGraphViz(object model, string path, string mapName)
		{
			var ids = new Dictionary<object, int>(new ReferenceComparer());
			var lines = new List<string> { "digraph " + mapName + " {" };
			var queue = new Queue<object>();
			int Id(object o)
			{
				if (!ids.TryGetValue(o, out var id))
				{
					id = ids.Count;
					ids[o] = id;
					lines.Add($"  n{id} [label=\"{o.GetType().Name}\"];");
					queue.Enqueue(o);
				}
				return id;
			}
			if (model != null) Id(model);
			while (queue.Count > 0)
			{
				var o = queue.Dequeue();
				var from = ids[o];
				foreach (var property in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
				{
					object value;
					try { value = property.GetValue(o); } catch { continue; }
					var values = value is IEnumerable e && !(value is string) ? e.Cast<object>() : new[] { value };
					foreach (var v in values.Where(v => v != null && !(v is string) && !v.GetType().IsValueType))
					{
						lines.Add($"  n{from} -> n{Id(v)} [label=\"{property.Name}\"];");
					}
				}
			}
			lines.Add("}");
			File.WriteAllLines(path, lines);
		}

		private sealed class ReferenceComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y) => ReferenceEquals(x, y);
			public int GetHashCode(object obj) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
		}
	}
}
