/*
 * A WPF user control shows a Telerik grid of Apparate rows grouped by BauteilTyp, and a custom
 * aggregate function adds up DruckVerlust values in that grid. At runtime the constructor resolves
 * the view model, sets it as the DataContext and listens for its property changes. Whenever
 * FließwegApparate changes, the grouping is rebuilt. DruckVerlustSumFunction points the Telerik
 * aggregate at the nested Statistics.Sum method.
 */
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.WPF.Extensions;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace Talrovel.Studio.Trinkwasser.Views.Controls.ErgebnisPanels
{
    public partial class ApparateGridControl : UserControl
    {
        public ApparateGridControl()
        {
            InitializeComponent();

            // In design mode no view model is resolved or subscribed, so the grid has no
            // DataContext, but the style below is still applied.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                var viewModel = ServiceLocator.Resolve<ApparateGridViewModel>();
                this.DataContext = viewModel;
                viewModel.PropertyChanged += OnPropertyChanged;
            }
            ApparateGridView.SetErgebnisStyle();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ApparateGridViewModel.FließwegApparate))
            {
                UpdateGroupDescriptors();
            }
        }

        private void UpdateGroupDescriptors()
        {
            // Clearing first keeps repeated FließwegApparate changes from stacking duplicate
            // groupings.
            ApparateGridView.GroupDescriptors.Clear();
            var itemDescriptor = new GroupDescriptor()
            {
                Member = nameof(ApparateGridDefinition.BauteilTyp),
            };
            ApparateGridView.GroupDescriptors.Add(itemDescriptor);
        }
    }

    public class DruckVerlustSumFunction : EnumerableSelectorAggregateFunction
    {
        protected override string AggregateMethodName
        {
            // This name must match the method on the type returned below, since the aggregate
            // looks up the method by this name.
            get { return "Sum"; }
        }

        protected override System.Type ExtensionMethodsType
        {
            get { return typeof(Statistics); }
        }

        public static class Statistics
        {
            public static DruckVerlust Sum<T, TDruckVerlust>(IEnumerable<T> source, Func<T, DruckVerlust> selector)
            {
                // Seeding with DruckVerlust.Zero makes an empty group sum to zero instead of
                // throwing; values a and b give Zero + a + b.
                return source.Select(selector).Aggregate(DruckVerlust.Zero, (t1, t2) =>
                {
                    return t1 + t2;
                });
            }
        }
    }
}
