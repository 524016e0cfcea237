/*
 * Defines a document perspective that applies its own layer settings file through an activation
 * behavior. After the base activation it tells the active selection view model about the switch,
 * passing the previous perspective, itself and the CAD document. A fixed static Id identifies it
 * apart from its display name.
 */
using Talrovel.Studio.CadApi.Configuration;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.ObjectData;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resources;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Microsoft.Practices.Prism.PubSubEvents;
using Talrovel.Common.Services.Contracts.Configuration;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
	public class DokumentierenPerspective : Perspective
	{
		private const string LayerSettingsToActivate = "LayerSettings_DokumentierenPerspektive.xml";

		private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
		private readonly ICadDocument _cadDocument;

		public static string Id
		{
			get { return "DokumentierenPerspective"; }
		}

		public override string Displayname
		{
			get { return "Dokumentieren"; }
		}

		public DokumentierenPerspective(
			IAktivesSelectionViewModel aktivesSelectionViewModel,
			ICadDocument cadDocument,
			IApplicationFolders applicationFolders)
		{
			_aktivesSelectionViewModel = aktivesSelectionViewModel;
			_cadDocument = cadDocument;
			AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
		}

		public override void OnActivation(Perspective altePerspektive)
		{
			base.OnActivation(altePerspektive);
			// The selection view model is notified only after base activation has completed, and
			// it receives this document's CAD instance.
			_aktivesSelectionViewModel.OnCadPerspectiveActivation(altePerspektive, this, _cadDocument);
		}
	}
}
