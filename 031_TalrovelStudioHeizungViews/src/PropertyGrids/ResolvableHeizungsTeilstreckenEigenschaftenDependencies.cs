/*
 * Supplies the pipe-section property grid dependencies for heating. It wires in the heating
 * surfaces property, a document-name callback supplied by the caller, and a delegate that asks the
 * capture controller for a drawing capture. Unlike the component variant, the system temperature
 * options are fetched once, at construction, from the user settings'
 * HeizungsAuslegungsOptionenController rather than on every access.
 */
using Talrovel.Core.Hydraulic.Heizung.Bauteile;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.PropertyGrid.Dependencies;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Properties;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;

namespace Talrovel.Studio.Heizung.Views.PropertyGrids
{
	public class ResolvableHeizungsTeilstreckenEigenschaftenDependencies : HeizungsTeilstreckenEigenschaftenDependencies, ITeilstreckenEigenschaftenDependencies
	{
		/// <summary>
		/// ApplicationSettings is dereferenced with the null-forgiving operator, so the application
		/// settings must already be loaded when this is constructed. If they are not, construction
		/// throws a NullReferenceException.
		/// </summary>
		public ResolvableHeizungsTeilstreckenEigenschaftenDependencies(
			IProjectProperty<IDocument> heizflächenProperty, INetzwerkErfassungsController erfassungsController, System.Func<string, string?> heizflächenDokumentNameCallback)
			: base(
			   heizflächenProperty: heizflächenProperty,
			   heizSystemtemperaturenOptionen: StudioEngine.Settings.ApplicationSettings!.Preferences.Application.UserSettings.Get<HeizungsAuslegungsOptionenController>().HeizungsSystemTemperaturOptionen,
			   heizflächenDokumentNameCallback: heizflächenDokumentNameCallback,
			   selectHeatingSurfaceDocumentCallback: () => erfassungsController.AnfordernZeichnungsErfassung())
		{
		}
	}
}
