/*
 * Keeps a static Player.Instance. Every frame it feeds planar-shadow parameters to each material
 * of the skinned meshes under this object: its world position, the light's forward direction as
 * the projection direction, and fixed plane, fade and falloff values.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour {

	public static Player Instance = null;

	// for player control USELESS
	public Camera mCamera;
	public CharacterController mCharCtrl;
	public Light mLight;
	Animation mAnim;

	List<Material> mMatList = new List<Material>();

	void Awake()
	{
		Instance = this;


		SkinnedMeshRenderer[] skinMeshRenderer = GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach (SkinnedMeshRenderer p in skinMeshRenderer)
		{
			if (p == null) continue;
			// Renderer.material returns this renderer's own material instance, so the per-frame
			// values do not alter the shared asset.
			mMatList.Add(p.material);
		}
	}

	// Use this for initialization
	void Start () {
        mAnim = GetComponentInChildren<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
        UpdatePos();
        UpdateShader();
	}

	void UpdatePos()
	{
	}

	void UpdateShader()
	{
		Vector4 worldPos = transform.position;
		Vector3 lightDir = mLight.transform.forward;

		// Converting to Vector4 leaves w at 0.
		Vector4 projDir = lightDir;
		foreach (var v in mMatList)
		{
			if (v == null) continue;
			v.SetVector("_WorldPos", worldPos);
			v.SetVector("_ShadowProjDir", projDir);
			v.SetVector("_ShadowPlane", new Vector4(0, 1, 0, 0.1f));
			v.SetVector("_ShadowFadeParams", new Vector4(0, 1.5f, 0.7f, 0));
			v.SetFloat("_ShadowFalloff", 1.35f);
		}
	}
}
