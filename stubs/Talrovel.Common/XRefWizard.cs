// Stand-in for the maker's Talrovel.Common UI services (outside code): the step text of a progress display (XRef wizard 053).
namespace Talrovel.Common.UiServices.Progress
{
	public partial interface IProgressIndicator
	{
		/// <summary>The text of the current step.</summary>
		string Description { get; set; }
	}

	public partial class ConsoleProgressIndicator
	{
		private string _description;

		public string Description
		{
			get => _description;
			set
			{
				_description = value;
				System.Console.WriteLine(value);
			}
		}
	}
}
