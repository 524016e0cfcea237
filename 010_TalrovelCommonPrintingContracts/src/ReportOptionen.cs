/*
 * Holds the print variables of a report and answers whether a path of variable ids is checked. The
 * public overload copies Variables into an array, and the private overload walks the variable tree
 * one id per level.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Talrovel.Common.Printing.Contracts
{
    public class ReportOptionen : INotifyPropertyChanged
    {
        public bool IsVariableChecked(params string[] ids)
        {
            return IsVariableChecked(ids, Variables.ToArray());
        }

        /// <summary>
        /// Returns false for an empty level or an empty id path. Otherwise it finds the first
        /// variable at this level whose Id matches, requires it to be checked and recurses into its
        /// children with the remaining ids. For example, ids "A","B" give true only if A and its
        /// child B are both checked. IsEnabled is not consulted.
        /// </summary>
        private bool IsVariableChecked(string[] ids, PrintVariable[] variables)
        {
            if (!variables.Any())
            {
                return false;
            }

            if (!ids.Any())
            {
                return false;
            }

            var topLevelId = ids.First();
            var thisVariable = variables.FirstOrDefault(v => v.Id == topLevelId);

            if (thisVariable == null)
            {
                return false;
            }

            if (!thisVariable.IsChecked)
            {
                return false;
            }

            var childIds = ids.Skip(1).ToArray();
            if (!childIds.Any())
            {
                return true;
            }

            return IsVariableChecked(childIds, thisVariable.ChildVariables);
        }

        public List<PrintVariable> Variables { get; set; } = new List<PrintVariable>();

        public event PropertyChangedEventHandler? PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var eventHandler = PropertyChanged;
            if (eventHandler == null)
                return;
            eventHandler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
