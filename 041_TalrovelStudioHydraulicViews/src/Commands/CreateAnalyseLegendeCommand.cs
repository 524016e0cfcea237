/*
 * Lets the user pick a rectangle and draws a legend in it for the analysis rule selected in the
 * analysis panel, with one coloured entry per result item of that rule. GetUserInput first checks
 * that a rule is selected and then asks for the frame corners. ExecuteNonInteractive reads the
 * frame stored by GetUserInput, runs the rule, removes any existing analysis legend and creates
 * the new one. The document is then marked as modified and a redraw is requested.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("CreateAnalysisLegend", CommandAdapterType = typeof(IsAnalyseRuleSelectedAdapter))]
	public class CreateAnalyseLegendeCommand : StudioCommand
	{
		private readonly AnalysePanelViewModel _analysePanelViewModel;

		private readonly ICadDocument _cadDocument;

		private readonly ILegendenService _legendenService;

		private readonly IMessageBox _messageBox;

		private readonly IApplicationController _applicationController;

		/// <summary>
		/// Set by GetUserInput and read by ExecuteNonInteractive. It is null when the frame prompt
		/// yields nothing, and GetUserInput then returns false.
		/// </summary>
		private BoundingBox _frame;

		public CreateAnalyseLegendeCommand(ICadDocument cadDocument, ILegendenService legendenService, HaustechnikToolBarViewModel2 haustechnikToolBarViewModel2, IMessageBox messageBox, IApplicationController applicationController)
		{
			_cadDocument = cadDocument;
			_legendenService = legendenService;
			_messageBox = messageBox;
			_applicationController = applicationController;
			// Takes the first analysis panel of the currently selected trade view model. The
			// command reads the rule from this panel and nowhere else.
			_analysePanelViewModel = haustechnikToolBarViewModel2.SelectedGewerkViewModel.Panels.OfType<AnalysePanelViewModel>().FirstOrDefault();
		}

		public override bool GetUserInput()
		{
			// Without a selected rule the user gets a hint and the command stops here, before any
			// frame is requested.
			if (_analysePanelViewModel.AnalyseViewModel.SelectedRule == null)
			{
				_messageBox.Show("Bitte wählen Sie zuerst die zu erstellende Analyseregel aus.", "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Asterisk);
				return false;
			}
			// The two prompts ask for the lower left corner and then the upper right corner of the
			// legend frame.
			_frame = _cadDocument.UserActions.StartFrameCreation("Untere linke Ecke (Legendenrahmen)?", "Rechte obere Ecke (Legendenrahmen)?");
			return _frame != null;
		}

		public override void ExecuteNonInteractive()
		{
			// A rule that cannot execute ends the command quietly, so the drawing keeps its
			// existing legend.
			if (!_analysePanelViewModel.AnalyseViewModel.SelectedRule.CanExecute)
			{
				return;
			}
			// The rule is executed and the legend is built while background tasks are disabled and
			// inside the document's modification-ignoring section.
			using (_applicationController.CreateBackgroundTasksDisabledBlock())
			{
				using (new IgnoreCadDocumentModificationsSection(_cadDocument as CadDocument))
				{
					AnalyseErgebnisItem[] items = _analysePanelViewModel.AnalyseViewModel.SelectedRule.Execute().Items;
					// If the result has no item array, nothing is deleted or created.
					if (items != null)
					{
						// Each result item maps to one bullet entry carrying its name and its
						// colour, and the result order is kept.
						List<LegendeMitBulletItem> legendenItems = (from analyseErgebnisItem in items
							select new LegendeMitBulletItem
							{
								Text = analyseErgebnisItem.Name,
								Color = new CadColor(analyseErgebnisItem.Color.Value)
							}).ToList();
						// The old legend of this entity type is removed before the new one is
						// created, so the new legend takes its place.
						_legendenService.LöscheLegendeWennExistiert<AnalyseLegendeEntity>();
						// The rule name becomes the legend title. The legend is placed in the
						// user's frame on the CAD layer of the logical layer "Analyse".
						_legendenService.ErzeugeLegende<AnalyseLegendeEntity>(_analysePanelViewModel.AnalyseViewModel.SelectedRule.Name, legendenItems, _frame, LogicalLayers.Instance["Analyse"].CadLayerID);
						// The document is flagged as modified by hand here, because the changes
						// were made inside the modification-ignoring section.
						_cadDocument.EngineDocument.Modified = true;
						_cadDocument.RequestRedraw();
					}
				}
			}
		}
	}
}
