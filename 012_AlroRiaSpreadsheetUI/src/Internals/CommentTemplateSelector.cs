/*
 * Picks the data template for a comment item by first searching the resources visible from the
 * container element for the one keyed to the Comment type, and falling back to the template held
 * in the shared CommentResources instance.
 */
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using AlroRia.Media;

namespace AlroRia.Spreadsheet.UI.Internals
{
   internal class CommentTemplateSelector : DataTemplateSelector
   {
      public override DataTemplate SelectTemplate(object item, DependencyObject container)
      {
         Contract.Assert(item is Comment);

         FrameworkElement elem = (FrameworkElement) container;
         DataTemplate template = (DataTemplate) elem.TryFindResource(
                                                   new DataTemplateKey(typeof(Comment)));
         if (template != null)
            return template;

         // Reached only when TryFindResource returned null, meaning no template for Comment was
         // found from the container.
         template = (DataTemplate) CommentResources.Instance[new DataTemplateKey(typeof(Comment))];
         return template; 
      }
   }
}
