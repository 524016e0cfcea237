using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.Application;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Initialisierung
{
    /// <summary>
    /// Application-wide services for views that are not built by the container.
    /// </summary>
    public class GlobalAppSingleton
    {
        private static GlobalAppSingleton _instance;

        public static GlobalAppSingleton GetInstance() => _instance ?? (_instance = new GlobalAppSingleton());

        public IApplicationController ApplicationController => ServiceLocator.Resolve<IApplicationController>();
    }
}
