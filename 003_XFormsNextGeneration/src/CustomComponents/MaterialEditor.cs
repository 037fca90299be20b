/*
 * An Editor subclass that adds nothing; its constructor only calls base.
 */
namespace XFormsNextGeneration.CustomComponents
{
    public class MaterialEditor : Xamarin.Forms.Editor
    {
        public MaterialEditor():base()
        {
        }
    }
}
