// Stand-in for the maker's Talrovel.VDI3805 (outside code): the main records of the sheets whose products
// this repo names but whose fields it does not read (20 water heaters, 32 roof drains, 38 insulation,
// 40 separators, 43 pressure maintenance, 1000 manifolds).
using Talrovel.VDI3805.Blatt01;

namespace Talrovel.VDI3805.Blatt20.Records { public partial class Kenngrößen : Bauteildaten { } }
namespace Talrovel.VDI3805.Blatt32.Records { public partial class Produktelementdaten : Bauteildaten { } }
namespace Talrovel.VDI3805.Blatt38.Records { public partial class DaemmungsGrunddaten : Bauteildaten { } }
namespace Talrovel.VDI3805.Blatt40.Records { public partial class Produktelementdaten : Bauteildaten { } }
namespace Talrovel.VDI3805.Blatt43.Records { public partial class Produktelementdaten : Bauteildaten { } }
namespace Talrovel.VDI3805.Blatt1000.Records { public partial class VerteilerGrunddaten : Bauteildaten { } }
