/*
 * Opens the report layout management for the cover sheet product report model. All the work
 * happens in GetUserInput, and ExecuteNonInteractive does nothing. The command is registered as
 * hidden.
 */
using Talrovel.Common.Printing.UI;
using Talrovel.Core.Produktdaten.Reporting.ReportModels;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("DesignDeckblattReportModelProdukte", Hidden = true)]
	public class DesignDeckblattReportModelProdukteCommand : StudioCommand
	{
		private readonly IPrintServiceUI _printService;

		private readonly DeckblattReportModelProdukte _deckblattReportMod;

		public DesignDeckblattReportModelProdukteCommand(IPrintServiceUI printService, DeckblattReportModelProdukte deckblattReportMod)
		{
			// The command is set to run synchronously, so the layout dialog is handled inline.
			base.IsExecutedAsync = false;
			_printService = printService;
			_deckblattReportMod = deckblattReportMod;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override bool GetUserInput()
		{
			_printService.VerwalteReportLayouts(_deckblattReportMod);
			return true;
		}
	}
}
