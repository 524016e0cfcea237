/*
 * Lists the simulation root objects of the active drawing document and keeps the list selection in
 * step with the SimulationViewModel. Two bound dependency properties feed the list box through
 * their change callbacks, and the SelectionChanged handler writes the user's choice back. The
 * injecting constructor picks the DataContext from the active document, and the loaded handler
 * limits the list to five rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Core.Simulation.Symbols;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Utils;
using Talrovel.Studio.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Simulation.Controls
{
    /// <summary>
    /// Interaktionslogik für SimulationObjectBox.xaml
    /// </summary>
    public partial class SimulationObjectBox : UserControl
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(SimulationObject), typeof(SimulationObjectBox), new FrameworkPropertyMetadata(SelectObjectCallback));

        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(SimulationObjectBox), new FrameworkPropertyMetadata(ItemsSourceCallback));

        public SimulationObjectBox()
        {
            InitializeComponent();
            // These paths resolve against DataContext, so they take effect once SetNewDocument
            // assigns the view model. Both properties lack two-way flags, so the bindings are one
            // way.
            SetBinding(SelectedObjectProperty, "SelectedSimulationRootObject");
            // ReSharper disable once AssignNullToNotNullAttribute
            SetBinding(ItemsSourceProperty, "SimulationRootObjects");
        }

        public SimulationObjectBox(IGlobalEventAggregator globalEventAggregator, IProjectServices projectServices) : this()
        {
            globalEventAggregator.Subscribe<ActiveDocumentChangedEvent>(DocumentChange);

            if (projectServices.ActiveProject != null)
            {
                SetNewDocument(projectServices.ActiveProject.ActiveDocument);
            }
        }

        private void SetNewDocument(Talrovel.Studio.Engine.DocumentModel.IDocument doc)
        {
            // Only drawing documents get a view model. For any other document the previous
            // DataContext remains.
            if (doc is CadApi.DocumentHandling.IDwgDocument)
            {
                DataContext = doc.UnityContainer.Resolve<SimulationViewModel>();
            }
        }

        public SimulationObject SelectedObject
        {
            get { return (SimulationObject)GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        private static void SelectObjectCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var simulationObjectBox = d as SimulationObjectBox;
            if (simulationObjectBox != null)
            {
                // A null value clears the list selection, and the SelectionChanged handler ignores
                // that, so the view model is not cleared in turn.
                simulationObjectBox.SimulationObjectsListBox.SelectedItem = e.NewValue;
            }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get { return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        private static void ItemsSourceCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var simulationObjectBox = d as SimulationObjectBox;
            if (simulationObjectBox != null)
            {
                simulationObjectBox.SimulationObjectsListBox.ItemsSource = (System.Collections.IEnumerable)e.NewValue;
            }
        }

        /// <summary>
        /// This handler is the only path from the list back to the view model, because the
        /// SelectedObject binding is one way. An empty selection is ignored, and an item that is
        /// not a SimulationObject is written as null.
        /// </summary>
        private void SimulationObjectsListBox_OnSelectionChangedBox(object sender, SelectionChangedEventArgs e)
        {
            // ReSharper disable once PossibleNullReferenceException
            if (DataContext != null && SimulationObjectsListBox.SelectedItem != null)
            {
                ((SimulationViewModel)DataContext).SelectedSimulationRootObject = SimulationObjectsListBox.SelectedItem as SimulationObject;
            }
        }

        private void SimulationObjectsListBox_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Caps the height at five rows using the average row height. For example, with 8 items
            // and an ActualHeight of 240, each row is 30 and the height becomes 150. With 3 items
            // and 90, the height stays 90.
            int width = Math.Min(SimulationObjectsListBox.Items.Count, 5);
            SimulationObjectsListBox.Height = (SimulationObjectsListBox.ActualHeight / SimulationObjectsListBox.Items.Count) * width;
        }
    }
}
