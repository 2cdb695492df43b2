/*
 * Supplies a camera effect with a material made lazily from shader, in edit mode too. The material
 * is marked DontSave.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]//需要摄像机
public class PostEffectBase : MonoBehaviour {
    public Shader shader;
    private Material _material;
    public Material _Material {
        get {
            // A null result is not cached, so creation is tried again on each access until the
            // shader is set and supported.
            if (_material == null) {
                _material = GenerateMaterial(shader);
            }
            return _material;
        }
    }
    protected Material GenerateMaterial(Shader shader) {
        if (shader == null) {
            return null;
        }
        if (!shader.isSupported) {
            return null;
        }
        Material tempMat = new Material(shader);
        tempMat.hideFlags = HideFlags.DontSave;
        if (tempMat) {
            return tempMat;
        } else {
            return null;
        }
    }
}
