using System.Windows;
using System.Windows.Controls;

namespace ValdaTia.Model
{ 
    /// <summary>
    /// Šablona položky combo boxu
    /// </summary>
    public class ItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///  Šablona buttonu  
        /// </summary>
        public DataTemplate ButtonTemplate { get; set; }
        /// <summary>
        ///     Šablona chekbox      
        /// </summary>
        public DataTemplate CheckBoxTemplate { get; set; }
        /// <summary>
        ///  vybere šablonu podle vlastnosti Enable položky   
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets no template.
            if (item == null)
                return null;

            // Non-null items are expected to be Item. Enable true picks the checkbox template, and
            // anything else picks the button template.
            if ((item as Item).Enable==true)
                return CheckBoxTemplate;
            else
                return ButtonTemplate;
        }
    }
}
