/*
 * Lists the anti-aliasing methods available for selection.
 */
namespace UnityStandardAssets.ImageEffects {
    public enum AAMode
    {
        FXAA2,
        FXAA3Console,
        FXAA1PresetA,
        FXAA1PresetB,
        NFAA,
        SSAA,
        DLAA,
    }
}
