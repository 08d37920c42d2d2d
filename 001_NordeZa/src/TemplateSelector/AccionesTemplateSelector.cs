/*
 * Returns DetalleTemplate for every item, whatever the item or its container.
 */
using NordeZa.Models;
using Xamarin.Forms;

namespace NordeZa.TemplateSelector
{
    public class AccionesTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DetalleTemplate { get; set; }
        public DataTemplate CompactaTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return DetalleTemplate;
        }
    }
}
