// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (components): the kinds of components of a
// network (built-in parts, T-pieces) and the rule that finds T-pieces.
using System;
using System.Collections.Generic;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic
{
	public partial class Bauabschnitt
	{
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	public partial class Einbauteil : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile
{
	public partial class Tstück : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.TeilstreckenErkennung
{
	public partial class TstückErfassungsRegel<TStückType> where TStückType : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.Tstück, new()
	{
	}
}

namespace Talrovel.Core.Hydraulic.Extensions
{
	public static partial class HydraulicExtensions
	{
	}
}

namespace Talrovel.Core.Hydraulic.LayerColors
{
	public static partial class LayerColorsAnchor
	{
	}
}
