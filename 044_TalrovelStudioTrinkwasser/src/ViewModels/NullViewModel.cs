/*
 * Placeholder view model whose Model always reads null and ignores every assignment.
 */
using Talrovel.Common.ViewModels;
using JetBrains.Annotations;

namespace Talrovel.Studio.Trinkwasser.ViewModels
{
    public class NullViewModel : ViewModelWithModel
    {
        [CanBeNull]
        public override object Model { get => null; set { } }
    }
}
