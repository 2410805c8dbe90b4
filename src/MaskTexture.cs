/*
 * Stretches one texture over the whole screen on every GUI pass.
 */
using UnityEngine;
public class MaskTexture : MonoBehaviour {
    public int _Depth;
    public Texture tex;

    public virtual void OnGUI() {
        // Lower depth values draw above other scripts' GUI.
        GUI.depth = _Depth;
        GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), tex);
    }
}
