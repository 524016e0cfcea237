// Stand-in for the hydraulic kernel's waste-water UI library (Talrovel.Core.Hydraulic.UI.Abwasser.Views.*): the control
// that shows the fill ratio of the selected section (the fill-ratio tool view of 026 hosts it).
using System;
using System.Windows.Controls;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;

namespace Talrovel.Core.Hydraulic.UI.Abwasser.Views.Controls
{
	public partial class FüllungsgradControl : UserControl
	{
		/// <summary>Gives the section options the control reads the permitted fill ratios from.</summary>
		public Func<AbwasserTeilstreckenOptions> AbwasserTeilstreckenOptionsFactory { get; set; }
	}
}
