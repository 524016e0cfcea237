namespace Talrovel.Studio.Hydraulic.Shared.Layermodel.Data
{
	/// <summary>
	/// Line weights of a layer mapping; converted by name to and from VectorDraw's VdConstLineWeight.
	/// </summary>
	public enum LineWeight
	{
		LW_0, LW_5, LW_9, LW_13, LW_15, LW_18, LW_20, LW_25, LW_30, LW_35, LW_40, LW_50, LW_53, LW_60, LW_70,
		LW_80, LW_90, LW_100, LW_106, LW_120, LW_140, LW_158, LW_200, LW_211,
		LW_BYLAYER, LW_BYBLOCK, LW_DEFAULT
	}
}
