using Xamarin.Forms;

namespace XFormsNextGeneration.CustomComponents
{
    /// <summary>
    /// Adds a show/hide toggle to a password entry; each platform exports the effect under this id.
    /// </summary>
    public class ShowHidePassEffect : RoutingEffect
    {
        public const string EFFECT_ID = "XFormsNextGeneration.ShowHidePassEffect";

        public ShowHidePassEffect() : base(EFFECT_ID)
        {
        }
    }
}
