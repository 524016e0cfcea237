/*
 * Registers a separate legend entity kind that inherits all behaviour, including the frame lookup,
 * from LegendeBaseEntity.
 */
using Talrovel.Core.EntityModel.Enities;

namespace Talrovel.Beschriftung.Shared.Model
{
    [CadEntityRegistration(nameof(CadDsr.BeschriftungShared.AnalyseLegendeEntity), nameof(CadDsr.BeschriftungShared.AnalyseLegendeEntity))]
    public class AnalyseLegendeEntity : LegendeBaseEntity
    {
    }
}
