/*
 * Defines an Entry subclass whose only member, a parameterless constructor, just calls the base
 * constructor.
 */
using Xamarin.Forms;

namespace XFormsNextGeneration.CustomComponents
{
    public class MaterialEntry : Entry
    {
        public MaterialEntry() : base()
        {
        }
    }
}
