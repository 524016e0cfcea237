/*
 * Read-only view of the two labelling restriction flags for consumers.
 */
namespace Talrovel.Beschriftung.Shared.Services.Contracts
{
    public interface IBeschriftungsSteuerungsParameterProvider
    { 
        
         bool NurUngünstigsterFließweg { get; }
         bool NurDimensionsSprünge { get; }
    }
}
