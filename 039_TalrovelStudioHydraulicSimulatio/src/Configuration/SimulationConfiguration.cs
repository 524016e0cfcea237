/*
 * Defines the user-editable "Simulation" configuration section with an auto-simulate switch and an
 * animation time. Their category, description and display-name attributes present them to the
 * settings editor. Values live in the section's indexer and are parsed back from text on every
 * read.
 */
using System;
using System.ComponentModel;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.Hydraulic.Simulation.Configuration
{
    [UserEditableConfigurationSection("Simulation")]
    public class SimulationConfiguration : ExtendedConfigurationSection
    {
        /// <summary>
        /// Resolves the repository through the service locator and fetches the section on every
        /// access, with no caching here.
        /// </summary>
        public static SimulationConfiguration Default => ServiceLocator.Resolve<IConfigurationDataRepository>().GetObject<SimulationConfiguration>();

        [System.Configuration.ConfigurationProperty("AutoSimulate", DefaultValue = false)]
        [Category("Zirkulation")]
        [Description("Gibt an, ob nach jeder Änderung eine automatische Simulation ausgeführt wird.")]
        [DisplayName("Automatische Simulation")]
        [UserEditableConfigurationProperty]
        public bool AutoSimulate
        {
            get
            {
                bool value;
                // The stored value is converted to text and then parsed, so a stored bool and its
                // text form both work. Unparsable text such as "yes" yields false.
                Boolean.TryParse((this["AutoSimulate"]).ToString(), out value);
                return value;
            }
            set
            {
                this["AutoSimulate"] = value;
            }
        }

        [System.Configuration.ConfigurationProperty("AnimationTime", DefaultValue = 2)]
        [Category("Hygienesystem")]
        [Description("Gibt die maximale Animationszeit an die für einen Spülvorgang benötigt werden darf.")]
        [DisplayName("Animationszeit")]
        [UserEditableConfigurationProperty]
        public int AnimationTime
        {
            get
            {
                int value;
                // Uses the same pattern: unparsable text yields 0, not the declared default of 2.
                Int32.TryParse((this["AnimationTime"]).ToString(), out value);
                return value;
            }
            set
            {
                this["AnimationTime"] = value;
            }
        }
    }
}
