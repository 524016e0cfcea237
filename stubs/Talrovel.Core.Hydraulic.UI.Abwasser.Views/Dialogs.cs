// Stand-in for the hydraulic kernel's waste-water UI library (Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs): the
// options editor, the options wizard asking for missing options, and the editors of simultaneity values and discharge
// coefficients (plain: the console host shows no dialog; ShowDialog answers none).
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;

namespace Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs.OptionenEditor
{
	public partial class AbwasserOptionenEditorDialog : IOptionenEditorDialog
	{
		public bool? ShowDialog() => null;
	}

	public partial class GleichzeitigkeitsEditorDialog
	{
	}

	public partial class AbflussbeiwertEditorDialog
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs.Wizards.Options
{
	public partial class AbwasserOptionsWizardDialog : IFehlendeOptionenDialog
	{
	}
}
