using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.WPF.Dialogs;

namespace Talrovel.Common.Printing.ListAndLabel.ViewModels
{
    /// <summary>
    /// Picks a stored preset of report options: presets of the application, of the user and the installed
    /// defaults; new ones are named through the input box.
    /// </summary>
    public class PresetPickerViewModel<TOptionen>
        where TOptionen : ReportOptionen
    {
        public PresetPickerViewModel(string applicationConfigDirectory, string userConfigDirectory, string defaultOptionsDirectory, IPresetsRepository<TOptionen> presetsRepository, IInputBox inputBox)
        {
            ApplicationConfigDirectory = applicationConfigDirectory;
            UserConfigDirectory = userConfigDirectory;
            DefaultOptionsDirectory = defaultOptionsDirectory;
        }

        public string ApplicationConfigDirectory { get; }

        public string UserConfigDirectory { get; }

        public string DefaultOptionsDirectory { get; }
    }
}
