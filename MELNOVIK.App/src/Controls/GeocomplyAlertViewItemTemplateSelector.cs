/*
 * Chooses the list template for a GCC_ErrorMessage: the standard template when the message has no
 * error images or an empty ImageUrl, and the custom template when an image URL is present.
 */
using System;
using MELNOVIK.ServiceModel.GeoComply;
using Xamarin.Forms;

namespace MELNOVIK.Controls
{
    public class GeocomplyAlertViewItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate StandardDataTemplate { get; set; }
        public DataTemplate CustomDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item != null)
            {
                // Items are cast directly, so any non-null item must be a GCC_ErrorMessage.
                GCC_ErrorMessage message = (GCC_ErrorMessage)item;
                if (message.GCC_ErrorImages == null || String.IsNullOrEmpty(message.GCC_ErrorImages.ImageUrl))
                {
                    return StandardDataTemplate;
                }
                else
                {
                    return CustomDataTemplate;
                }
            }
            // A null item gets no template.
            return null;
        }
    }
}
