using UnityEngine;

/// <summary>
/// Scales this object uniformly by screen width over 1080, so a 720-pixel screen gives 0.667, and
/// logs that factor.
/// </summary>
public class UIScaleMananger : MonoBehaviour {
    float designWidth = 1080f;
    float designHeight = 1920f;
    private void Start() {
        var a = Screen.width / designWidth;
        Debug.LogError(a);
        transform.localScale = new Vector3(a, a, a);
    }
}
