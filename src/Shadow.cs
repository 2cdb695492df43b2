using UnityEngine;

public class Shadow : MonoBehaviour
{

    [SerializeField]
    protected Camera m_Cam;
    [SerializeField]
    protected Shader m_ShadowShader;
    [SerializeField]
    protected GameObject m_ShadowReceiveObj;
    RenderTexture m_RT;
    Material mat;
    // Start is called before the first frame update
    private void Start()
    {
        // The 256x256 target has a 16-bit depth buffer. The camera renders into it instead of the
        // screen.
        m_RT = new RenderTexture(256, 256, 16);
        m_Cam.targetTexture = m_RT;
        mat = new Material(m_ShadowShader);
        mat.SetTexture("_MainTex", m_RT);
        // The matrices are copied once here. Later camera moves or projection changes do not reach
        // the material.
        mat.SetMatrix("_WorldToCameraMatrix", m_Cam.worldToCameraMatrix);
        mat.SetMatrix("_ProjectionMatrix", m_Cam.projectionMatrix);
        m_ShadowReceiveObj.GetComponent<Renderer>().material = mat;
    }

    private void OnDestroy()
    {
        // The texture and material made here are released with the shadow.
        Destroy(m_RT);
        Destroy(mat);
    }
}
