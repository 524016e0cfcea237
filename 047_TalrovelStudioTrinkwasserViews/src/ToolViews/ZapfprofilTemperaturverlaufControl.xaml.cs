using System;
using System.Windows.Controls;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
	/// <summary>
	/// The temperature profile of the draw-off profile after stagnation.
	/// </summary>
	public partial class ZapfprofilTemperaturverlaufControl : UserControl
	{
		private IGlobalEventAggregator _globalEventAggregator;
		private Func<IComponentSelectionService> _componentSelectionServiceFactory;

		public ZapfprofilTemperaturverlaufControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Gives the control the event aggregator and the component selection it works with.
		/// </summary>
		public void DeprecatedInit(IGlobalEventAggregator globalEventAggregator, Func<IComponentSelectionService> componentSelectionServiceFactory)
		{
			_globalEventAggregator = globalEventAggregator;
			_componentSelectionServiceFactory = componentSelectionServiceFactory;
		}
	}
}
