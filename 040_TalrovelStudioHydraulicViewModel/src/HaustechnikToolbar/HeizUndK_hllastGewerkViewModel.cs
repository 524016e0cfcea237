/*
 * Supplies the Heizlast/Kühllast trade view model with up to three toolbar panels, chosen by
 * drawing type. The three panels are built once in the constructor. UpdatePanels then decides
 * which of them appear, and it runs again whenever the drawing info raises IsValidChanged. Dispose
 * detaches that handler and marks the drawing info as invalid.
 */
using Talrovel.Common.Graphics;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    internal class HeizUndKühllastGewerkViewModel : GewerkViewModel, IDisposable
    {
        private readonly IDrawingInfo _drawingInfo;
        private readonly GewerkPanelViewModel _heizlastPanel;
        private readonly GewerkPanelViewModel _heizflächenPanel;
        private readonly GewerkPanelViewModel _dokumentierenPanel;

        /// <summary>
        /// Holds the drawing type used for the last panel build; it stays null until the first
        /// UpdatePanels call.
        /// </summary>
        private DrawingType? _oldDrawingType;
        public HeizUndKühllastGewerkViewModel(IPerspectiveController perspectiveController, IDrawingInfo drawingInfo) : base(Gewerk.HeizUndKühlLast, perspectiveController)
        {
            _drawingInfo = drawingInfo;
            drawingInfo.IsValidChanged += OnDrawingInfosIsValidChanged;

            _heizlastPanel = new GewerkPanelViewModel
            {
                Id = "HeizlastPanel",
                Name = "Heizlast",
                PerspektiveId = HeizlastZeichnenPerspective.Id,
                Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/zeichnen_24.png"),
                InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/zeichnen_inaktiv_24.png"),
            };

            _heizflächenPanel = new GewerkPanelViewModel
            {
                Id = "HeizflächenPanel",
                Name = "Heizflächen",
                // The calculation perspective of the old kernel, in which the toolbar is shown too.
                PerspektiveId = "AlterRechenkernBerechnenPerspective",
                Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/berechnen_24.png"),
                InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/berechnen_inaktiv_24.png"),
            };

            _dokumentierenPanel = new GewerkPanelViewModel
            {
                Id = "DokumentierenHfPanel",
                Name = "Dokumentieren",
                PerspektiveId = DokumentierenPerspective.Id,
                Image = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/dokumentieren_24.png"),
                InactiveImage = ImageHelper.CreateBitmapImageFromResource(Assembly.GetExecutingAssembly(), "Images/dokumentieren_inaktiv_24.png"),
            };

            UpdatePanels();
        }

        private void OnDrawingInfosIsValidChanged(object sender, EventArgs e)
        {
            UpdatePanels();
        }

        private void UpdatePanels()
        {
            // Panels are rebuilt only when the drawing type differs from the last build, and the
            // first call always builds because nothing is stored yet.
            if (_oldDrawingType.HasValue && _drawingInfo.DrawingType == _oldDrawingType) return;
            _oldDrawingType = _drawingInfo.DrawingType;
            var panels = new List<GewerkPanelViewModel>();
            // A Standard drawing gets Heizlast, Heizflächen and Dokumentieren; any other type gets
            // only the last two, in that order.
            if (_drawingInfo.DrawingType == DrawingType.Standard)
                panels.Add(_heizlastPanel);
            panels.Add(_heizflächenPanel);
            panels.Add(_dokumentierenPanel);

            // A new list replaces Panels, so consumers receive a fresh collection rather than a
            // modified one.
            Panels = panels;
        }

        public void Dispose()
        {
            // The handler is removed before IsValid is set to false, so any IsValidChanged raised
            // by that assignment no longer reaches UpdatePanels.
            _drawingInfo.IsValidChanged-= OnDrawingInfosIsValidChanged;
            _drawingInfo.IsValid = false;
        }
    }
}
