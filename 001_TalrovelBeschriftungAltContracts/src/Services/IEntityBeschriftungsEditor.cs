/*
 * Contract for editing and returning the label settings of one labelable entity.
 */
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.Alt.Contracts.Services
{
    public interface IEntityBeschriftungsEditor
    {
        BeschriftungsSetting EditBeschriftungsSetting(IBeschriftbareEntity zuBeschriftendeEntity);
    }
}
