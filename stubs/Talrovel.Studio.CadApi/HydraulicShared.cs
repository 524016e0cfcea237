// Stand-in for the CAD part Talrovel.Studio.CadApi (VectorDraw provider): the conversion of a layer line weight to
// VectorDraw's line weight, which the hydraulic shared part (038) calls.
using System;
using Talrovel.Core.CadApi.CadFormat;
using VectorDraw.Professional.Constants;

namespace Talrovel.Studio.CadApi.VectorDrawProvider.ExtensionMethods
{
	public static partial class LineWeightExtensions
	{
		public static VdConstLineWeight AsVdrawLineWeight(this CadLineWeight lineWeight)
		{
			switch (lineWeight)
			{
				case CadLineWeight.ByLayer: return VdConstLineWeight.LW_BYLAYER;
				case CadLineWeight.ByBlock: return VdConstLineWeight.LW_BYBLOCK;
				case CadLineWeight.Default: return VdConstLineWeight.LW_DEFAULT;
				default: return (VdConstLineWeight)Enum.Parse(typeof(VdConstLineWeight), "LW_" + (int)lineWeight);
			}
		}
	}
}
