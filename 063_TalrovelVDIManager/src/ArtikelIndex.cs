namespace Talrovel.VDIManager
{
	/// <summary>
	/// Which articles the technical-data view refers to: a type node shows its own (Default),
	/// the levels above show the articles related to the selection.
	/// </summary>
	public enum ArtikelIndex
	{
		Default,
		ArticleRelated
	}
}
