/*
 * Persists, per DWG document, the id of the selected trade as XML in the document's archive.
 * Loading returns a new empty configuration when the archive is closed, the file is missing or
 * deserialisation fails. Saving reads the id from the toolbar view model and does nothing when the
 * archive is closed.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.UiConfiguration
{
	public class HydraulicUiConfiguration
	{
		/// <summary>
		/// The only persisted value; serialised as an XML element by XmlSerializer.
		/// </summary>
		public string AktiveGewerkId { get; set; }
	}

	internal static class HydraulicUiConfigurationPersistence
	{
		private const string ConfigurationFileName = "HydralicUiConfiguration.xml";

		public static HydraulicUiConfiguration LoadDocumentConfiguration(IDwgDocument dwgDocument)
		{
			if (dwgDocument.Archive.IsOpen)
			{
				var configFilePath = dwgDocument.Archive.ProvidePath(ConfigurationFileName);
				if (File.Exists(configFilePath))
				{
					using (var textReader = new XmlTextReader(configFilePath))
					{
						// DTDs are rejected and no resolver is set, so external references in the
						// file are not fetched.
						textReader.DtdProcessing = DtdProcessing.Prohibit;
						textReader.XmlResolver = null;
						var serializer = new XmlSerializer(typeof(HydraulicUiConfiguration));
						// Any deserialisation error falls back to defaults, so a damaged file does
						// not stop the document from loading.
						try
						{
							return (HydraulicUiConfiguration)serializer.Deserialize(textReader);
						}
						catch
						{
							return new HydraulicUiConfiguration();
						}
						finally
						{
							textReader.Close();
						}
					}
				}
			}

			return new HydraulicUiConfiguration();
		}

		public static void SaveDocumentConfiguration(IDwgDocument document)
		{
			{
				if (!document.Archive.IsOpen)
				{
					return;
				}

				// Resolves the toolbar instance that RegisterDocumentServices registered in this
				// container.
				var toolBarViewModel = document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();

				var config = new HydraulicUiConfiguration
				{
					AktiveGewerkId = toolBarViewModel.SelectedGewerk.Id
				};

				// The writer creates or overwrites the file at the archive path in UTF-8.
				using (var fileTextWriter = new XmlTextWriter(document.Archive.ProvidePath(ConfigurationFileName), System.Text.Encoding.UTF8))
				{
					var serializer = new XmlSerializer(config.GetType());
					try
					{
						serializer.Serialize(fileTextWriter, config);
					}
					finally
					{
						fileTextWriter.Close();
					}
				}
			}
		}
	}
}
