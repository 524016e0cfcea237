// Stand-in for the maker's heat-load part Talrovel.Studio.Heizlast: the error of a heating-surface assignment whose
// surface is gone and the command that deletes such assignments (quick-fix plug-in 057).
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;

namespace Talrovel.Studio.Heizlast.Errors
{
	public partial class ZugeordneteHeizflaecheExistiertNichtMehrError : EntityError
	{
		public ZugeordneteHeizflaecheExistiertNichtMehrError(DitaText t, params string[] h) : base(t, MessageLevel.Error, h) { }
	}
}

namespace Talrovel.Studio.Heizlast.Commands.Heizflaechen
{
	/// <summary>Deletes the assignment of the heating surfaces (kept in their entity data).</summary>
	public partial class DeleteHeizflaechenZuordnungCommand : Talrovel.Studio.Engine.CommandModel.StudioCommand
	{
		public HeizflaechenBasisEntity[] Heizflaechen { get; set; } = new HeizflaechenBasisEntity[0];

		public override void ExecuteNonInteractive()
		{
			foreach (var heizflaeche in Heizflaechen)
			{
				heizflaeche?.GetCadObject().Data.Remove("HeizflaechenZuordnung");
			}
		}
	}
}
