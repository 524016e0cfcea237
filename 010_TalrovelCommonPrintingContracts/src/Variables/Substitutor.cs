using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Talrovel.Common.Printing.Contracts.Variables
{
    /// <summary>
    /// Replaces each $(Name) in a text by the value of that variable; names the environment does not
    /// know stay as written.
    /// </summary>
    public class Substitutor
    {
        private static readonly Regex VariablePattern = new Regex(@"\$\((?<name>[^)]+)\)");
        private readonly IReadOnlyDictionary<string, string> _environment;

        public Substitutor(IReadOnlyDictionary<string, string> environment)
        {
            _environment = environment ?? new Dictionary<string, string>();
        }

        public string Substitute(string text)
        {
            if (text == null)
            {
                return null;
            }

            return VariablePattern.Replace(text, m => _environment.TryGetValue(m.Groups["name"].Value, out var value) ? value : m.Value);
        }
    }
}
