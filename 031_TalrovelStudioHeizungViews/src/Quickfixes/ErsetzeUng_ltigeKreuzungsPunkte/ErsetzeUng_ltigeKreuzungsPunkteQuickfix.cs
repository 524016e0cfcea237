/*
 * Offers a fix for UngültigeKreuzungsPunkteException that hands the crossing's pipe segments to
 * KreuzungsPunktErsetzungsService, which replaces the crossing with another routing.
 * SetTargetFromObject and IsQuickfixApplicable both recompute the segment array into a shared
 * field, so the last exception checked decides what Execute replaces. The fix counts as applicable
 * only when the service accepts the segments as a valid crossing point; the base check is
 * consulted after that.
 */
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.KreuzungsPunkte;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Heizung.Views.Quickfixes.ErsetzeUngültigeKreuzungsPunkte
{
	[ApplyQuickfixToAttribute(typeof(UngültigeKreuzungsPunkteException))]
	internal class ErsetzeUngültigeKreuzungsPunkteQuickfix : QuickFix
	{
		private readonly ICadDocument _cadDocument;
		private readonly KreuzungsPunktErsetzungsService _kreuzungsPunktErsetzungsService;
		private PipeSegment[]? _crossingPointSegments;

		public ErsetzeUngültigeKreuzungsPunkteQuickfix(ICadDocument cadDocument, KreuzungsPunktErsetzungsService kreuzungsPunktErsetzungsService)
			: base("Beheben",
				"Ersetzt ungültigen Kreuzungspunkt durch eine alternative Leitungsführung",
				null)
		{
			_cadDocument = cadDocument;
			_kreuzungsPunktErsetzungsService = kreuzungsPunktErsetzungsService;
			DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void SetTargetFromObject(object? exception)
		{
			// The validity result is discarded here. Only the side effect of filling
			// _crossingPointSegments matters.
			TryGetValidConnectedCadLinesFromCrossingPoint(exception);
		}

		private bool TryGetValidConnectedCadLinesFromCrossingPoint(object? exception)
		{
			if (exception is not UngültigeKreuzungsPunkteException ungültigeKreuzungsPunkteException)
			{
				// For a different exception type the segment field keeps its earlier value.
				return false;
			}

			// Keeps only top-level pipe segments, meaning those with no parent component, that
			// carry a non-empty object id. Other component kinds in the exception are dropped.
			_crossingPointSegments = ungültigeKreuzungsPunkteException.RohrnetzBauteile.OfType<PipeSegment>()
						.Where(p => p.ParentBauteil == null
					&& !string.IsNullOrEmpty(p.ObjectId)
					)
						.ToArray();

			return _kreuzungsPunktErsetzungsService.IsValidCrossingPoint(_cadDocument, _crossingPointSegments);
		}

		public override bool IsQuickfixApplicable(object? exception)
		{
			if (!TryGetValidConnectedCadLinesFromCrossingPoint(exception))
			{
				return false;
			}

			return base.IsQuickfixApplicable(exception);
		}

		public override void Execute(object parameter)
		{
			// The null-forgiving operator assumes that SetTargetFromObject or IsQuickfixApplicable
			// has already stored the segments.
			_kreuzungsPunktErsetzungsService.ReplaceCrossingPoint(_cadDocument, _crossingPointSegments!);
			_cadDocument.RequestRedraw();

			base.Execute(parameter);
		}
	}
}
