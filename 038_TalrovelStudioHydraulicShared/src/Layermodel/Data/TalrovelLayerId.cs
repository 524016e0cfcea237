namespace Talrovel.Studio.Hydraulic.Shared.Layermodel.Data
{
	/// <summary>
	/// Ids of the program's own layers, compared with LogicalLayer.TalrovelID.
	/// </summary>
	public static class TalrovelLayerId
	{
		public const string Ebn2ZaFrischWasserToolElements = nameof(Ebn2ZaFrischWasserToolElements);
		public const string Ebn2ZaEntwaesserungToolElements = nameof(Ebn2ZaEntwaesserungToolElements);
		public const string Ebn2ZaLuftToolElements = nameof(Ebn2ZaLuftToolElements);
		public const string Ebn2ZaGasToolElements = nameof(Ebn2ZaGasToolElements);
	}
}
