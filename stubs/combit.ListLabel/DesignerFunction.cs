// Stand-in for combit List & Label's designer functions (combit.Reporting.DesignerFunction): functions the
// report layout may call, evaluated by the engine through the EvaluateFunction event.
using System;
using System.Collections.Generic;

namespace combit.Reporting
{
	public delegate void EvaluateFunctionHandler(object sender, EvaluateFunctionEventArgs e);

	public partial class EvaluateFunctionEventArgs : EventArgs
	{
		public string FunctionName { get; set; }
		public int Parameters { get; set; }
		public object Parameter1 { get; set; }
		public object Parameter2 { get; set; }
		public object Parameter3 { get; set; }
		public object Parameter4 { get; set; }
		public object ResultValue { get; set; }
	}

	public partial class DesignerFunctionParameter
	{
		public LlParamType Type { get; set; }
	}

	public partial class DesignerFunction
	{
		public string FunctionName { get; set; }
		public string GroupName { get; set; }
		public int MinimalParameters { get; set; }
		public int MaximumParameters { get; set; }
		public LlParamType ResultType { get; set; }
		public DesignerFunctionParameter Parameter1 { get; } = new DesignerFunctionParameter();
		public DesignerFunctionParameter Parameter2 { get; } = new DesignerFunctionParameter();
		public DesignerFunctionParameter Parameter3 { get; } = new DesignerFunctionParameter();
		public DesignerFunctionParameter Parameter4 { get; } = new DesignerFunctionParameter();

		/// <summary>
		/// Nothing in this stub raises this event; in List &amp; Label the engine raises it each
		/// time the layout calls the function, and the handler sets ResultValue.
		/// </summary>
		public event EvaluateFunctionHandler EvaluateFunction;
	}

	public partial class DesignerFunctionCollection : List<DesignerFunction>
	{
	}
}

namespace combit.Reporting.DesignerExtensions
{
	// Namespace anchor: the adapter imports this namespace.
	internal static class NamespaceAnchor
	{
	}
}
