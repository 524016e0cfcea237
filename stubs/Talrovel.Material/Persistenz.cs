// Stand-in for the maker's material data Talrovel.Material (technical data): what the persistence part (037) names in
// its persistence maps.
using System;

namespace Talrovel.Material.TechnicalData.Anschlüsse { [Serializable] public abstract partial class GeometrieAnschlussDatenAdapterBase { } }
namespace Talrovel.Material.TechnicalData.HeizungsArmaturen { [Serializable] public partial class DurchflussMengenBegrenzerEinstellung { } }
namespace Talrovel.Material.TechnicalData.Pumpen { [Serializable] public partial class EingestelltesPumpenProdukt { } }
namespace Talrovel.Material.TechnicalData.RohreFormstücke { [Serializable] public partial class ReduzierstückProduktInfos { } }
