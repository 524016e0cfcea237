// Stand-in for the application's CAD layer Talrovel.Studio.CadApi: what the schema generator (043) calls on a CAD document.
namespace Talrovel.Studio.CadApi.DocumentHandling
{
	public partial interface ICadDocument
	{
		/// <summary>The objects stored with the drawing.</summary>
		ObjectRepository ObjectRepository { get; }

		/// <summary>Fits the drawing limits to the drawn objects.</summary>
		void AdjustLimits();
	}

	public partial class CadDocument
	{
		public void AdjustLimits()
		{
		}
	}
}
