// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.Chart.dll: cartesian chart, linear axis, scatter line
// series and the track-ball behaviour.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.ChartView;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]

namespace Telerik.Windows.Controls
{
	[ContentProperty("Series")]
	public partial class RadCartesianChart : Control
	{
		public Collection<ChartBehavior> Behaviors { get; } = new Collection<ChartBehavior>();

		public Axis HorizontalAxis { get; set; }

		public Axis VerticalAxis { get; set; }

		public Collection<CartesianSeries> Series { get; } = new Collection<CartesianSeries>();
	}
}

namespace Telerik.Windows.Controls.ChartView
{
	public abstract partial class Axis : Control
	{
	}

	public partial class LinearAxis : Axis
	{
	}

	public abstract partial class CartesianSeries : Control
	{
	}

	public partial class ScatterLineSeries : CartesianSeries
	{
	}

	public abstract partial class ChartBehavior : DependencyObject
	{
	}

	public partial class ChartTrackBallBehavior : ChartBehavior
	{
		/// <summary>
		/// Nothing in this stub raises this event, whereas Telerik's track-ball behaviour raises it
		/// as the pointer moves over the plot, so handlers attached here never run.
		/// </summary>
		public event EventHandler<TrackBallInfoEventArgs> TrackInfoUpdated;
	}

	public partial class TrackBallInfoEventArgs : EventArgs
	{
		public ChartDataContext Context { get; set; }
	}

	public partial class ChartDataContext
	{
		public DataPointInfo ClosestDataPoint { get; set; }
	}

	public partial class DataPointInfo
	{
		public DataPoint DataPoint { get; set; }
	}

	public partial class DataPoint
	{
		public object DataItem { get; set; }
	}
}
