/*
 * Three-state HDR bloom setting: automatic, forced on, or off.
 */
namespace UnityStandardAssets.ImageEffects {
    public enum HDRBloomMode {
        Auto,
        On,
        Off,
    }
}
