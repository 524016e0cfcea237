namespace Talrovel.Studio.ProduktFolgenEditor.ViewModels;


using Talrovel.Common.Services.Contracts.Configuration;

/// <summary>
/// Konfigurationssektion für den Produktfolgeneditor.
/// </summary>
public class ProduktfolgenEditorConfigurationSection : ExtendedConfigurationSection
{
    /// <summary>
    /// Gets or sets the ExportPath.
    /// </summary>
    public string ExportPath { get; set; }
}
