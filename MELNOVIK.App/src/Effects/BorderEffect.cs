/*
 * Resolves the platform effect registered under the id MELNOVIK.BorderEffect.
 */
using Xamarin.Forms;

namespace MELNOVIK.Effects
{
    public class BorderEffect : RoutingEffect
    {
        public BorderEffect() : base("MELNOVIK.BorderEffect")
        {
        }
    }
}
