// Stand-in for WPF's WindowsBase under Mono (runtime only, beside the start in place of Mono's WindowsBase, which lacks
// the weak property-changed subscription of .NET 4.5): the members the plug-ins and the other WPF stand-ins call.
// Working: the property-changed subscription by property name, dependency-property values with their change callback,
// points and vectors; a dispatcher runs what is invoked on it at once (a console program runs no dispatcher loop:
// what is only queued with BeginInvoke stays queued).
using System;
using System.Collections.Generic;
using System.Linq;

namespace System.ComponentModel
{
	/// <summary>Subscribes handlers to the change of one property (all properties for an empty name) of a source.</summary>
	public partial class PropertyChangedEventManager
	{
		/// <summary>
		/// Source and handler are held with strong references in this static list until
		/// RemoveHandler, so both stay alive; the WPF manager holds them weakly.
		/// </summary>
		private static readonly List<Tuple<INotifyPropertyChanged, EventHandler<PropertyChangedEventArgs>, string, PropertyChangedEventHandler>> Handlers =
			new List<Tuple<INotifyPropertyChanged, EventHandler<PropertyChangedEventArgs>, string, PropertyChangedEventHandler>>();

		public static void AddHandler(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler, string propertyName)
		{
			PropertyChangedEventHandler weiterleitung = (sender, e) =>
			{
				if (string.IsNullOrEmpty(propertyName) || string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == propertyName)
				{
					handler(sender, e);
				}
			};
			lock (Handlers)
			{
				Handlers.Add(Tuple.Create(source, handler, propertyName ?? string.Empty, weiterleitung));
			}
			source.PropertyChanged += weiterleitung;
		}

		public static void RemoveHandler(INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler, string propertyName)
		{
			Tuple<INotifyPropertyChanged, EventHandler<PropertyChangedEventArgs>, string, PropertyChangedEventHandler> eintrag;
			lock (Handlers)
			{
				eintrag = Handlers.FirstOrDefault(h => ReferenceEquals(h.Item1, source) && h.Item2 == handler && h.Item3 == (propertyName ?? string.Empty));
				if (eintrag == null)
				{
					return;
				}
				Handlers.Remove(eintrag);
			}
			source.PropertyChanged -= eintrag.Item4;
		}
	}
}

namespace System.Windows.Threading
{
	public enum DispatcherPriority
	{
		Invalid = -1, Inactive = 0, SystemIdle = 1, ApplicationIdle = 2, ContextIdle = 3, Background = 4, Input = 5, Loaded = 6,
		Render = 7, DataBind = 8, Normal = 9, Send = 10,
	}

	/// <summary>The dispatcher of a thread.</summary>
	public sealed partial class Dispatcher
	{
		[ThreadStatic] private static Dispatcher _current;

		private readonly System.Threading.Thread _thread = System.Threading.Thread.CurrentThread;

		public static Dispatcher CurrentDispatcher => _current ?? (_current = new Dispatcher());

		public bool CheckAccess() => System.Threading.Thread.CurrentThread == _thread;

		/// <summary>
		/// The callback runs at once on the calling thread, whichever thread that is; WPF runs it
		/// on the dispatcher's own thread and waits for it.
		/// </summary>
		public void Invoke(Action callback) => callback();

		/// <summary>
		/// The priority is ignored and the delegate runs at once; in WPF the priority sets its
		/// place in the dispatcher queue.
		/// </summary>
		public object Invoke(DispatcherPriority priority, Delegate method) => method.DynamicInvoke();

		public object Invoke(Delegate method, params object[] args) => method.DynamicInvoke(args);

		/// <summary>
		/// The delegate and its arguments are neither stored nor run, and the operation carries no
		/// status or result; WPF queues them for the dispatcher loop.
		/// </summary>
		public DispatcherOperation BeginInvoke(Delegate method, params object[] args) => new DispatcherOperation();
	}

	/// <summary>An operation queued on a dispatcher.</summary>
	public sealed partial class DispatcherOperation
	{
	}

	public abstract partial class DispatcherObject
	{
		public Dispatcher Dispatcher { get; } = Dispatcher.CurrentDispatcher;
	}
}

namespace System.Windows
{
	public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

	public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

	public partial struct DependencyPropertyChangedEventArgs
	{
		public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
		{
			Property = property;
			OldValue = oldValue;
			NewValue = newValue;
		}

		public DependencyProperty Property { get; }
		public object OldValue { get; }
		public object NewValue { get; }
	}

	public partial class PropertyMetadata
	{
		public PropertyMetadata()
		{
		}

		public PropertyMetadata(object defaultValue) : this(defaultValue, null)
		{
		}

		public PropertyMetadata(PropertyChangedCallback propertyChangedCallback) : this(null, propertyChangedCallback)
		{
		}

		public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
		{
			DefaultValue = defaultValue;
			PropertyChangedCallback = propertyChangedCallback;
		}

		public object DefaultValue { get; set; }
		public PropertyChangedCallback PropertyChangedCallback { get; set; }
	}

	public sealed partial class DependencyProperty
	{
		private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
		{
			Name = name;
			PropertyType = propertyType;
			OwnerType = ownerType;
			Metadata = metadata ?? new PropertyMetadata();
		}

		public string Name { get; }
		public Type PropertyType { get; }
		public Type OwnerType { get; }
		internal PropertyMetadata Metadata { get; }

		internal object DefaultValue => Metadata.DefaultValue ?? (PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null);

		/// <summary>
		/// Nothing is checked for duplicates, so one name can be registered twice for the same
		/// owner; WPF throws in that case.
		/// </summary>
		public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
			=> new DependencyProperty(name, propertyType, ownerType, typeMetadata);

		public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
			=> new DependencyProperty(name, propertyType, ownerType, defaultMetadata);
	}

	/// <summary>An object with dependency-property values.</summary>
	public partial class DependencyObject : Threading.DispatcherObject
	{
		private readonly Dictionary<DependencyProperty, object> _werte = new Dictionary<DependencyProperty, object>();

		/// <summary>
		/// There is no thread check in GetValue or SetValue; WPF throws when they are called from a
		/// thread other than the object's dispatcher thread.
		/// </summary>
		public object GetValue(DependencyProperty dp) => _werte.TryGetValue(dp, out var wert) ? wert : dp.DefaultValue;

		public void SetValue(DependencyProperty dp, object value)
		{
			var alt = GetValue(dp);
			_werte[dp] = value;
			if (!Equals(alt, value))
			{
				dp.Metadata.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, alt, value));
			}
		}
	}

	public partial struct Vector
	{
		public Vector(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }
	}

	public partial struct Point
	{
		public Point(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }

		public static Vector operator -(Point point1, Point point2) => new Vector(point1.X - point2.X, point1.Y - point2.Y);
	}
}

namespace System.Windows.Input
{
	public enum Key
	{
		None = 0,
	}

	[Flags]
	public enum ModifierKeys
	{
		None = 0, Alt = 1, Control = 2, Shift = 4, Windows = 8,
	}
}
