// Stand-in for the maker's Talrovel.VDI3805 (outside code): the VDI 3805 record reader, as a small
// working replacement. A file is read line by line; each line is one record:
//     RecordName;field 1;field 2;...
// RecordName is the record class name (e.g. Vorlaufdatensatz, Artikelnummern); the fields follow in the
// order of the record class's [Feld(n)] properties; empty fields are "no value"; numbers use '.' or ','.
// A record becomes a sub-record of the nearest record above it that its class allows as parent ([Unter]);
// a record dropped for an error is dropped with its sub-records.
// Empty lines and lines starting with '#' are skipped. Encrypted files (.vcr) are not readable here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Talrovel.VDI3805.Records;

namespace Talrovel.VDI3805
{
	public partial class Vdi3805Library
	{
		private static Dictionary<string, Type> _recordTypes;

		public List<Vdi3805Record> Records { get; } = new List<Vdi3805Record>();

		public event EventHandler<Vdi3805RecordEventArgs> LoadingError;

		public IEnumerable<Vdi3805Record> GetFlattenRecords() => Records.SelectMany(r => new[] { r }.Concat(r.GetFlattenSubRecords()));

		public void LoadCryptedFile(string filename) =>
			throw new Vdi3805Exception($"Die verschlüsselte VDI-Datei '{filename}' kann hier nicht gelesen werden.");

		public void Load(string filename)
		{
			if (!File.Exists(filename)) throw new Vdi3805Exception($"Die VDI-Datei '{filename}' wurde nicht gefunden.");
			var offen = new List<Vdi3805Record>();
			var verworfen = new HashSet<Vdi3805Record>();
			var zeilenNummer = 0;
			foreach (var zeile in File.ReadAllLines(filename, Encoding.UTF8))
			{
				zeilenNummer++;
				if (string.IsNullOrWhiteSpace(zeile) || zeile.TrimStart().StartsWith("#")) continue;
				var felder = zeile.Split(';');
				if (!RecordTypes.TryGetValue(felder[0].Trim(), out var typ))
				{
					LoadingError?.Invoke(this, new Vdi3805RecordEventArgs($"Zeile {zeilenNummer}: unbekannte Satzart '{felder[0]}'."));
					continue;
				}
				var record = (Vdi3805Record)Activator.CreateInstance(typ);
				string fehler = null;
				try
				{
					SetzeFelder(record, felder);
				}
				catch (FormatException e)
				{
					fehler = e.Message;
				}
				var eltern = typ.GetCustomAttribute<UnterAttribute>()?.Eltern ?? new Type[0];
				var stelle = offen.FindLastIndex(o => eltern.Any(e => e.IsInstanceOfType(o)));
				if (stelle >= 0) offen.RemoveRange(stelle + 1, offen.Count - stelle - 1);
				else if (eltern.Length == 0) offen.Clear();
				else fehler ??= $"Satzart '{felder[0]}' ohne übergeordneten Satz.";
				if (fehler == null && stelle >= 0 && verworfen.Contains(offen[stelle])) fehler = $"Satzart '{felder[0]}' unter einem verworfenen Satz.";
				if (fehler != null)
				{
					// A dropped record stays open, so that its sub-records are dropped with it.
					LoadingError?.Invoke(this, new Vdi3805RecordEventArgs($"Zeile {zeilenNummer}: {fehler}"));
					verworfen.Add(record);
				}
				else if (stelle < 0) Records.Add(record);
				else offen[stelle].AddSubRecord(record);
				offen.Add(record);
			}
		}

		// A record kind is named by its class name; a name that several sheets use is named
		// "BlattNN.Name" (e.g. Blatt17.TypspezifischeDatenA).
		private static Dictionary<string, Type> RecordTypes
		{
			get
			{
				if (_recordTypes != null) return _recordTypes;
				var typen = typeof(Vdi3805Record).Assembly.GetTypes()
					.Where(t => typeof(Vdi3805Record).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
				return _recordTypes = typen.ToDictionary(t => typen.Count(o => o.Name == t.Name) == 1 ? t.Name : t.Namespace.Split('.')[2] + "." + t.Name);
			}
		}

		private static void SetzeFelder(Vdi3805Record record, string[] felder)
		{
			foreach (var property in record.GetType().GetProperties())
			{
				var feld = property.GetCustomAttribute<FeldAttribute>();
				if (feld == null || feld.Nummer >= felder.Length) continue;
				var text = felder[feld.Nummer].Trim();
				if (text.Length == 0) continue;
				var typ = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				object wert;
				if (typ == typeof(string)) wert = text;
				else if (typ == typeof(int)) wert = int.Parse(text, CultureInfo.InvariantCulture);
				else if (typ == typeof(double)) wert = double.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
				else if (typ == typeof(Vdi3805Verweis)) wert = new Vdi3805Verweis(record, int.Parse(text, CultureInfo.InvariantCulture));
				else throw new FormatException($"Feldtyp {typ.Name} wird nicht gelesen.");
				property.SetValue(record, wert);
			}
		}
	}

	public partial class Vdi3805Exception : Exception
	{
		public Vdi3805Exception(string message) : base(message) { }
	}

	public partial class Vdi3805RecordEventArgs : EventArgs
	{
		public Vdi3805RecordEventArgs(string message) { Message = message; }

		public string Message { get; }
	}
}

namespace Talrovel.VDI3805.Records
{
	/// <summary>Field position of a record property in its line (1 = first field after the record name).</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class FeldAttribute : Attribute
	{
		public FeldAttribute(int nummer) { Nummer = nummer; }

		public int Nummer { get; }
	}

	/// <summary>The record kinds a record may stand under.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class UnterAttribute : Attribute
	{
		public UnterAttribute(params Type[] eltern) { Eltern = eltern; }

		public Type[] Eltern { get; }
	}

	public abstract partial class Vdi3805Record
	{
		private readonly List<Vdi3805Record> _subRecords = new List<Vdi3805Record>();

		public Vdi3805Record ParentRecord { get; private set; }

		public IEnumerable<Vdi3805Record> SubRecords => _subRecords;

		internal void AddSubRecord(Vdi3805Record record)
		{
			record.ParentRecord = this;
			_subRecords.Add(record);
		}

		public IEnumerable<Vdi3805Record> GetFlattenSubRecords() => _subRecords.SelectMany(r => new[] { r }.Concat(r.GetFlattenSubRecords()));

		internal T GetVorfahr<T>() where T : Vdi3805Record
		{
			for (var r = ParentRecord; r != null; r = r.ParentRecord)
			{
				if (r is T t) return t;
			}
			return null;
		}

		public override string ToString() => GetType().Name;
	}

	public abstract partial class Vdi3805RecordIndexed : Vdi3805Record
	{
		[Feld(1)] public int? Index { get; set; }
	}

	/// <summary>
	/// A field that names another record by its index: the nearest indexed record of the same kind
	/// among the sub-records of the records above.
	/// </summary>
	public partial class Vdi3805Verweis
	{
		private readonly Vdi3805Record _besitzer;

		public Vdi3805Verweis(Vdi3805Record besitzer, int value)
		{
			_besitzer = besitzer;
			Value = value;
		}

		public int Value { get; }

		public Vdi3805Record LinkedRecord
		{
			get
			{
				for (var r = _besitzer.ParentRecord; r != null; r = r.ParentRecord)
				{
					var treffer = r.SubRecords.OfType<Blatt01.Anschlussdaten>().FirstOrDefault(a => a.Index == Value);
					if (treffer != null) return treffer;
				}
				return null;
			}
		}
	}
}
