using UnityEngine;

public class UIScaleMananger : MonoBehaviour {
    float x = 1080f;
    float y = 1920f;
    private void Start() {
        // Uniform scale is screen width over 1080. A 720-wide screen gives about 0.667.
        var a = Screen.width / 1080f;
        Debug.LogError(Screen.width / 1080f);
        transform.localScale = new Vector3(a, a, a);
    }
}
