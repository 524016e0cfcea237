using System.Collections.Generic;

namespace Talrovel.Common.Printing.Contracts.Variables
{
    /// <summary>
    /// Supplies the variables (name → value) that texts of a report, e.g. page headers and footers,
    /// may refer to as $(Name).
    /// </summary>
    public interface IVariableEnvironmentProvider
    {
        IReadOnlyDictionary<string, string> CurrentEnvironment { get; }
    }
}
