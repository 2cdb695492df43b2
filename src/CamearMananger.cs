/*
 * Lazily created singleton that runs one temporary camera shot at a time. A CamearDataSet overload
 * stores the camera, target and placement, hides the camera and returns this so that SetOpenTime
 * can be chained. SetOpenTime uses both stored transforms, so it must come second. The camera is
 * shown through OpenCamearSetData. LookAttarget then re-aims it each frame until the close time is
 * reached and calls CloseCamear, which hides it, fires the callback and drops the camera
 * reference.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class CamearMananger : MonoBehaviour
{
    #region
    /// <summary>
    /// 用于实现视角跟随效果的脚本
    /// 最后摄像机看向目标（CamearTran.LookAt(targetObj)),坐标系建立在目标物体之上
    /// </summary>  
    private Transform camearTran;
    private Transform targetObj;
    private float m_H;
    private float m_Dis;
    private float m_Time;
    private float m_X;
    private Vector3 FollowingPoints;
    private IEnumerator enumerator;
    private static CamearMananger _instance;
    private Vector3 CamearPos;
    private UnityAction<float> EventAction;
    private float m_closetime;
    private float Looktime;
    private Canvas canvas;
    #endregion
    /// <summary>
    /// 获取单例
    /// </summary>
    /// <returns></returns>
    public static CamearMananger GetCamearMananger()
    {
        if (_instance == null)
        {
            // The new object's Start runs later and marks it DontDestroyOnLoad, so the instance
            // survives scene loads.
            _instance = new GameObject("CamearMananger").AddComponent<CamearMananger>();
        }
        return _instance;
    }
    void Start()
    {
        SetBasicValues();
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// 数据的配置
    /// </summary>
    /// <param name="camear">相机对象</param>
    /// <param name="target">看向的目标</param>
    /// <param name="h">高度h(视角高度)</param>
    /// <param name="dis">距离（与目标的距离）</param>
    /// <param name="x">y轴偏移量</param>
    public CamearMananger CamearDataSet(Transform camear, Transform target, float h, float dis, float x)
    {
        targetObj = target;
        camearTran = camear;
        camearTran.gameObject.SetActive(false);
        m_H = h;
        m_Dis = dis;
        m_X = x;
        Vector3 targetPos = targetObj.transform.localPosition;
        // Offset from the target's local position: target (0, 1, 5), h 2, dis 4, x 1 gives (1, 3,
        // 1), which becomes the camera's localPosition when it opens.
        FollowingPoints = new Vector3(targetPos.x + m_X, m_H + targetPos.y, targetPos.z - m_Dis);

        return this;
    }
    /// <summary>
    /// 数据的配置
    /// </summary>
    /// <param name="camear">相机对象</param>
    /// <param name="target">看向的目标</param>
    /// <param name="pos">相机在世界坐标系下位置</param>
    /// <returns></returns>
    public CamearMananger CamearDataSet(Transform camear, Transform target, Vector3 pos, UnityAction<float> unityAction)
    {
        EventAction = unityAction;
        targetObj = target;
        camearTran = camear;
        camearTran.gameObject.SetActive(false);
        CamearPos = pos;


        // pos is used unchanged as the camera's localPosition when the shot opens.
        FollowingPoints = pos;

        return this;
    }
    public void SetOpenTime(float time,float closeTime, GamEnum.CamearOpneType camearOpneType)
    {
        m_Time = time;
        m_closetime = closeTime;
        camearTran.transform.LookAt(targetObj);
        switch (camearOpneType)
        {
            case GamEnum.CamearOpneType.DirectlyOpen:

                // The stored enumerator serves only as a marker checked in CloseCamear. The
                // coroutine itself is started by name, so StopCoroutine("OpenCamear") can stop it.
                // DirectlyOpen waits m_Time seconds, while DelayToOpen shows the camera
                // immediately.
                enumerator = OpenCamear();
                StartCoroutine("OpenCamear");
                break;
            case GamEnum.CamearOpneType.DelayToOpen:
                OpenCamearSetData();
                break;
            default:
                break;
        }
        StartCoroutine("LookAttarget");
    }
    /// <summary>
    /// 打开镜头
    /// </summary>
    /// <returns></returns>
    private IEnumerator OpenCamear()
    {
        yield return new WaitForSeconds(m_Time);
        OpenCamearSetData();
    }
    private IEnumerator LookAttarget()
    {
        // Adds fixedDeltaTime once per rendered frame, so closeTime counts frames: a closeTime of
        // 3 with fixedDeltaTime 0.02 closes after 150 frames. The routine restarts itself by name
        // each frame, so the string StopCoroutine in CloseCamear can end it.
        Looktime += Time.fixedDeltaTime;
        yield return null;
        camearTran.transform.LookAt(targetObj);
        if (Looktime >= m_closetime)
        {
            CloseCamear();
        }
        else
        {
            StartCoroutine("LookAttarget");
        }
    }
    public void OpenCamearSetData()
    {
        if (EventAction != null)
        {
            // Both opening and closing pass 1 to the callback.
            EventAction(1);
        }
        camearTran.transform.localPosition = FollowingPoints;
        camearTran.transform.LookAt(targetObj);
        camearTran.gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭镜头效果
    /// </summary>
    public void CloseCamear()
    {
        Looktime = 0;
        if (enumerator != null)
        {
            StopCoroutine("OpenCamear");
        }
        StopCoroutine("LookAttarget");
        camearTran.gameObject.SetActive(false);
        if (EventAction != null)
        {
            EventAction(1);
        }
        // Later SetOpenTime or OpenCamearSetData calls need a new CamearDataSet first.
        camearTran = null;
    }
    /// <summary>
    /// 球形悬浮
    /// </summary>
    public void SetCamearData()
    {
        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
    }

    private void SetBasicValues()
    {
    }

}
