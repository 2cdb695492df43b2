using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DebugText : TweenStateBasic
{
    public ColorAdjustEffect ColorAdjustEffect;
    public Slider L, H, P;
    private float z;
    private int index = 2;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnDrawGizmos()
    {
    }
    void Satrt()
    {
    }
}
