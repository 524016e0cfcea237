// Stand-in for the maker's Talrovel.Common.Printing.UI: the print service front end the product-data report
// commands (041) use: preview control and layout manager of a report model.
using System;

namespace Talrovel.Common.Printing.UI
{
	public partial interface IPrintServiceUI
	{
		/// <summary>Opens the layout manager for the report model.</summary>
		void VerwalteReportLayouts(object reportModel);
	}
}
