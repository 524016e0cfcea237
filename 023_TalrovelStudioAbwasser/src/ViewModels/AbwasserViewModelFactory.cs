/*
 * Property-editor view-model factory for wastewater. It tells the base factory which assemblies to
 * search for view models and supplies editor dependencies through an injected factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talrovel.Common.Services.Contracts.Annotations;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.PropertyGrid.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Abwasser.ViewModels
{
    public class AbwasserViewModelFactory : PropertyEditorViewModelFactory
    {
        private readonly Func<IBauteilEditorViewModelDependencies> _dependenciesFactory;

        public AbwasserViewModelFactory(IUnityContainer unityContainer, Func<IBauteilEditorViewModelDependencies> dependenciesFactory)
            : base(unityContainer)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        /// <summary>
        /// Names the assemblies of the common base property editor and of the wastewater section
        /// editor. Distinct turns them into one entry when both types live in the same assembly.
        /// </summary>
        protected override IEnumerable<Assembly> GetViewModelAssemblies()
        {
            return new[]
            {
                typeof(BasisPropertyEditorViewModel).Assembly,
                typeof(AbwasserTeilstreckeEditorViewModel).Assembly
            }.Distinct();
        }

        /// <summary>
        /// Each call goes to the injected factory, so whether callers share an instance depends on
        /// how that factory is set up.
        /// </summary>
        public override IBauteilEditorViewModelDependencies CreateDependencies()
        {
            return _dependenciesFactory();
        }
    }
}
