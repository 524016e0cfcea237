using System;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Common.WPF.TemplateSelectors;

namespace Talrovel.Common.Printing.ListAndLabel.Views.Controls
{
    /// <summary>
    /// Shows a report's options editor view model with the control mapped to its type
    /// (TemplateSelector.MapTypeToControlUsingSelector&lt;PrintOptionsTemplateSelector, TControl&gt;).
    /// </summary>
    public class PrintOptionsTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var controlType = item == null ? null : TemplateSelector.TryGetControlType(GetType(), item.GetType());
            return controlType == null ? base.SelectTemplate(item, container) : new DataTemplate { VisualTree = new FrameworkElementFactory(controlType) };
        }
    }
}
