/*
 * Adds a generic options setter to the manufacturer data manager interface by casting it to the
 * concrete HerstellerDatenManager class and forwarding the call.
 */
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    public static class IHerstellerDatenManagerExtensions
    {
        /// <summary>
        /// A non-null manager of any other class throws InvalidCastException here. The constraint
        /// admits only OptionenModel types with a parameterless constructor.
        /// </summary>
        public static void SetzeHerstellerOptionen<TOptionen>(this IHerstellerDatenManager herstellerDatenManager, TOptionen optionenModell, string herstellerId, string mapName)
            where TOptionen : OptionenModel, new()
        {
            ((HerstellerDatenManager)herstellerDatenManager).SetzeHerstellerOptionen(optionenModell, herstellerId, mapName);
        }
    }
}
