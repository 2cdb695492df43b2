using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a pool of hint panels loaded from Resources and kept alive across scenes. SetShowData
/// takes a pooled panel, parents it to the scene's Canvas and starts its UIHintMove. When the
/// animation ends, UIHintMove hands the panel back through ResourceRecycle.
/// </summary>
public class UIHintMananger : MonoBehaviour {
    public static UIHintMananger _instance;
    public GameObject hintpanelPrefab;

    List<GameObject> hintObjlist;
    Transform _canvas;
     Vector3 StartMovePos;
    private void Start() {
        // _instance and the pool are set here in Start, so SetShowData and ResourceRecycle work
        // only after this Start has run.
        _instance = this;
        if (hintObjlist == null)
            hintObjlist = new List<GameObject>();
        DontDestroyOnLoad(gameObject);
        hintpanelPrefab = Resources.Load<GameObject>("UI/UIHintPanel");
        InstanceHintObj();
        Vector2 vec = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
        // The start position is the Canvas width on x; a 1080-wide canvas gives (1080, 0, 0).
        StartMovePos = new Vector3(vec.x, 0, 0);
    }
    public void SetShowData(string text) {
        if (_canvas == null) {
            _canvas = GameObject.Find("Canvas").transform;
        }
        GameObject hintObj = null;
        // When the pool is empty it is refilled first, then its first panel is taken.
        if (hintObjlist.Count <= 0) {
            InstanceHintObj();
            if (hintObjlist.Count > 0)
                hintObj = hintObjlist[0];
        } else {
            hintObj = hintObjlist[0];
        }
        if (hintObj != null) {
            hintObjlist.Remove(hintObj);
            hintObj.transform.SetParent(_canvas,false);
            hintObj.SetActive(true);
            hintObj.GetComponent<UIHintMove>().SetDataStartMove(text, StartMovePos);
        }
    }
    public void ResourceRecycle(GameObject hintObj) {
        // Panels are kept while the pool holds 5 or fewer, so it can reach 6; any beyond that are
        // destroyed.
        if (hintObjlist.Count <= 5) {
            hintObj.transform.SetParent(transform);
            hintObj.SetActive(false);
            hintObjlist.Add(hintObj);
        } else {
            Destroy(hintObj);
        }
    }
    public void InstanceHintObj() {
        // Each pass adds only while the count is 5 or less: from empty this gives 5, and from 3 it
        // gives 6.
        for (int i = 0; i < 5; i++) {
            if (hintObjlist.Count <= 5) {
                hintObjlist.Add(Instantiate(hintpanelPrefab, transform));
            }
        }
    }
}
