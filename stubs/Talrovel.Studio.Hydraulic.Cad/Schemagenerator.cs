// Stand-in for the pipe-network CAD layer Talrovel.Studio.Hydraulic.Cad: the adapter of commands for riser drawings (schema generator 043).
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Hydraulic.Cad.Commands.CommandAdapter
{
	/// <summary>Enables a command only while the active document is a riser drawing (Strangschema).</summary>
	public partial class IstStrangschemaCommandAdapter : Talrovel.Studio.Engine.CommandModel.CommandAdapter
	{
		public IstStrangschemaCommandAdapter(string commandString) : base(commandString)
		{
		}

		public override bool CanExecute(object parameter)
			=> (ActiveDocumentEventAggregator.ActiveDocument as IDwgDocument)?.CadDocument.DrawingInfo.DrawingType == DrawingType.Strangschema;
	}
}
