/*
 * Builds a row-header DataTemplate at run time for a VolumenstromAufteilungHelper item. It places
 * the item's Formelzeichen as literal text inside a TextBlock, using markup parsed from a XAML
 * string.
 */
using Talrovel.Core.Hydraulic.UI.Common.Views.Behaviors;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Telerik.Windows.DragDrop.Behaviors;
using System.Windows.Markup;
using System.IO;

namespace Talrovel.Studio.Hydraulic.ViewModels.UiHelpers
{
    public class VolumenstromRowHeaderCellTemplateSelector : DataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Items must be VolumenstromAufteilungHelper instances, because any other item leaves
            // e null before it is dereferenced.
            var e = item as VolumenstromAufteilungHelper;

            // Escaping turns XML-special characters into entities so the symbol parses as text,
            // for example "a<b" becomes "a&lt;b".
            var nameBinding = System.Security.SecurityElement.Escape(e.Formelzeichen);

            string example = string.Format(@"<DataTemplate
                xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'
                xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'
                xmlns:wpfConverters='clr-namespace:Talrovel.Common.WPF.Converters.WpfConverters;assembly=Talrovel.Common.WPF'>
                    <TextBlock HorizontalAlignment='Left' Margin='0,0,0,2'>
                            {0}
                        </TextBlock>
                </DataTemplate>", nameBinding);


            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(example)))
            {
                // Each call parses the markup into a new template, and the as cast yields null if
                // the parsed root is not a DataTemplate.
                return XamlReader.Load(stream) as DataTemplate;
            }

        }
    }

}
