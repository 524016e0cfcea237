/*
 * Quick fix for three wastewater exceptions that tries to build a bypass ventilation line for the
 * reported pipe sections. SetTargetFromObject reads the sections from the exception and picks the
 * length of the parallel collecting pipe and a missing-bypass flag. Execute first checks that
 * there are sections and that the calculation perspective is active. It then runs
 * UmgehungsLüftungsGenerierungsService inside one CAD undo block and uses DeletesMessage to record
 * whether the message should be removed. It finishes by redrawing and calling the base Execute.
 */
using System;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Abwasser.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Abwasser.Services.UmgehungsLüftungsGenerierung;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Domaintypes = Talrovel.Common.Domaintypes;
using StudioMessageBoxButton = Talrovel.Common.UiServices.MessageBox.StudioMessageBoxButton;
using StudioMessageBoxImage = Talrovel.Common.UiServices.MessageBox.StudioMessageBoxImage;
using StudioMessageBoxResult = Talrovel.Common.UiServices.MessageBox.StudioMessageBoxResult;
using IMessageBox = Talrovel.Common.UiServices.MessageBox.IMessageBox;

namespace Talrovel.Studio.Abwasser.Views.Quickfixes
{
    [ApplyQuickfixTo(typeof(AnschlussfreieZone100CmException), false)]
    [ApplyQuickfixTo(typeof(AnschlussfreieZone150CmException), false)]
    [ApplyQuickfixTo(typeof(FehlendeUmgehungsLeitungException), false)]
    public class UmgehungsleitungsQuickfix : QuickFix
    {
        private readonly ICadDocument _cadDocument;
        private readonly IMessageBox _messageBox;
        private readonly IPerspectiveController _perspectiveController;
        private readonly UmgehungsLüftungsGenerierungsService _umgehungsLüftungsGenerierungsService;
        /// <summary>
        /// True only when the target came from FehlendeUmgehungsLeitungException.
        /// </summary>
        private bool _fehlendeUmgehungsleitung;
        private Domaintypes.Geometrie.Länge _längeParalleleSammelLtg;
        private Teilstrecke[] _teilstrecken;

        public UmgehungsleitungsQuickfix(UmgehungsLüftungsGenerierungsService umgehungsLüftungsGenerierungsService,
            IPerspectiveController perspectiveController, ICadDocument cadDocument, IMessageBox messageBox) :
            base("Beheben",
                "Erstellt eine Umgehungslüftung")
        {
            _umgehungsLüftungsGenerierungsService = umgehungsLüftungsGenerierungsService;
            _perspectiveController = perspectiveController;
            _cadDocument = cadDocument;
            _messageBox = messageBox;
        }


        /// <summary>
        /// Each of the three checks overwrites all three fields, so the last matching type decides;
        /// an exception of another type leaves the earlier state untouched.
        /// </summary>
        public override void SetTargetFromObject(object exception)
        {
            if (exception is AnschlussfreieZone100CmException ex100Cm)
            {
                _teilstrecken = ex100Cm.Teilstrecken;
                // The 100 cm zone maps to 1.0 m and both other cases map to 1.5 m, which matches
                // the zone sizes in the exception names.
                _längeParalleleSammelLtg = Domaintypes.Geometrie.Länge.FromMeter(1.0);
                _fehlendeUmgehungsleitung = false;
            }

            if (exception is AnschlussfreieZone150CmException ex150Cm)
            {
                _längeParalleleSammelLtg = Domaintypes.Geometrie.Länge.FromMeter(1.5);
                _teilstrecken = ex150Cm.Teilstrecken;
                _fehlendeUmgehungsleitung = false;
            }

            if (exception is FehlendeUmgehungsLeitungException ex)
            {
                _längeParalleleSammelLtg = Domaintypes.Geometrie.Länge.FromMeter(1.5);
                _teilstrecken = ex.Teilstrecken;
                _fehlendeUmgehungsleitung = true;
            }
        }

        public override void Execute(object parameter)
        {
            // A null or empty target returns before the perspective check and never reaches
            // base.Execute.
            if (_teilstrecken == null)
            {
                return;
            }

            if (_teilstrecken.Length == 0)
            {
                return;
            }

            // Compares the active perspective's Id with the same string used by the tool views'
            // ToolViewBehavior attributes.
            if (_perspectiveController.ActivePerspective.Id != "AbwasserBerechnenPerspective")
            {
                _messageBox.Show("Dieser Quickfix ist nur in der Berechnenperspektive möglich", "Hinweis",
                    StudioMessageBoxButton.OK, StudioMessageBoxImage.Exclamation, StudioMessageBoxResult.No);
                return;
            }

            // All changes made by the generation service fall into one undo block, so the user can
            // undo them in a single step.
            _cadDocument.BeginUndoBlock();
            // Reset before the attempt so that a leftover true from an earlier run cannot delete
            // the message after a generic failure.
            DeletesMessage = false;
            try
            {
                _umgehungsLüftungsGenerierungsService.TryToConstructUmgehungsLüftung(_teilstrecken,
                    _längeParalleleSammelLtg, _fehlendeUmgehungsleitung);
                // Reached only if the generation call returns normally.
                DeletesMessage = true;
            }
            catch (UmgehungsLüftungsGenerierungsException)
            {
                _messageBox.Show("Eine automatische Generierung der Umgehungslüftung ist konstruktiv nicht möglich.",
                    "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Exclamation,
                    StudioMessageBoxResult.No);
                // A generation failure still deletes the message after telling the user that no
                // bypass can be built.
                DeletesMessage = true;
            }
            catch (Exception)
            {
                // Any other exception shows a hint and leaves DeletesMessage false, so the message
                // stays.
                _messageBox.Show("Geometrie für Quckfix nicht mehr gültig.", "Hinweis", StudioMessageBoxButton.OK,
                    StudioMessageBoxImage.Exclamation, StudioMessageBoxResult.No);
            }

            // The undo block is closed and a redraw is requested whether the generation succeeded
            // or failed.
            _cadDocument.EndUndoBlock();
            _cadDocument.RequestRedraw();

            base.Execute(parameter);
        }
    }
}
