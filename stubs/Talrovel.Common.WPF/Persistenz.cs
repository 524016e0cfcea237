// Stand-in for the maker's WPF helper library Talrovel.Common.WPF (outside code): the file dialog's title, start
// folder and filter, which the persistence part (037) sets.
namespace Talrovel.Common.WPF.Dialogs
{
	public partial interface ITalrovelFileDialog
	{
		string Title { get; set; }

		string InitialDirectory { get; set; }

		string Filter { get; set; }
	}
}
