/*
 * Ways of blending bloom into the image: screen or additive.
 */
namespace UnityStandardAssets.ImageEffects {
    public enum BloomScreenBlendMode {
        Screen = 0,
        Add = 1,
    }
}
