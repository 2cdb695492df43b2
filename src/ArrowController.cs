/*
 * Drives one aim-and-shoot cycle of a bow. A press starts a draw. Holding steers the character
 * camera by finger drag and plays the bow-pull tweens. Release either fires the prepared arrow
 * along a ray from TargetPoint or rolls the draw back. State is shared through GameManager flags
 * (isDown, CanShot, IsCameraChange, HaveTarget) and through fields that are reset on each press
 * and release. Each shot hands the live arrow to ArrowPool, and half a second later a fresh
 * inactive copy is made from the Arrow template. A random wind offset, rolled at start and after
 * each shot, bends the aim ray from level 11 on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ArrowController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance, so Instance returns null until some instance has run
    /// Awake.
    /// </summary>
    private static ArrowController instance;
    public static ArrowController Instance
    {
        get
        {
            return instance;
        }
    }

    public GameObject Arrow;
    public GameObject Gong;
    public GameObject ArrowPool;
    public Camera CharactorCamera;
    public GameObject CharactorObj;
    public GameObject FollowCamera;
    public Camera UICamera;
    public GameObject UICanvas;

    public GameObject StartPosObj;
    public GameObject LastPosObj;
    public GameObject TargetPoint;
    public GameObject Xian1;
    public GameObject Xian2;
    /// <summary>
    /// Bow-string rotations at full draw. MoveArrow tweens Xian1 and Xian2 to these, and ResetPos
    /// tweens them back to the rest rotations captured in Start.
    /// </summary>
    private Vector3 targetRot1 = new Vector3(39.342f, 37.909f, -2.195f);
    private Vector3 targetRot2 = new Vector3(33.116f, 78.78f, 22.678f);
    private Vector3 initTargetRot1;
    private Vector3 initTargetRot2;

    private Ray ray;
    private RaycastHit hit;
    public GameObject NewArrow;

    private Vector3 InitCaPos;
    private Vector3 InitCaRotation;
    private Vector3 InitRwPos;
    private Vector3 InitRwRotation;
    private Vector3 ShotVec;
    private RectTransform rect;

    public Transform camear;
    public Transform GetCamear { get { return camear; } }
    private float waitTime;

    private bool CanMove;
    private Vector3 StartPos;
    private Vector3 LastPos;

    /// <summary>
    /// Lerp progress of the trailing anchor StartPosObj from StartPos toward the finger. It grows
    /// each held frame by the step from ChangeFrameAddtime and restarts at 0 when the anchor
    /// catches up or is re-based.
    /// </summary>
    private float addTime;
    private bool CanCancel;
    public bool isCancelButton;

    /// <summary>
    /// Time the finger has spent away from the last snapshot `now`; once it reaches 0.1 s the drag
    /// anchor is re-based.
    /// </summary>
    private float otherAddTime;

    private string LeftOrRight;
    private string UpOrDown;
    private float Xrotate;
    private float Yrotate;

    private bool xIsAdd;
    private bool yIsAdd;

    private float FrameAddTime;

    private float TotalDistance;
    private float TotalWidth;
    private float Width;
    /// <summary>
    /// Scales the screen width, capped at 1080, into the drag gap above which ChangeFrameAddtime
    /// uses its full step. For a 1080-wide screen, 1080 × 0.3148148 ≈ 340, the same divisor that
    /// the step uses below this threshold.
    /// </summary>
    private float WidthBi = 0.3148148f;
    public Transform arrowAni;
    private float moveX;
    private Vector3 speed;
    /// <summary>
    /// Draw timer advanced by MoveArrow and cleared by ResetPos; it also sets how long the return
    /// tweens last.
    /// </summary>
    private float time;
    List<Tween> tweens;
    Vector3 startpos;
    Vector3 exitpos;
    Vector3 rotate;
    bool ismove = false;
    #region 随机风
    /// <summary>
    /// Multiplier on the wind offset, set to 0 or 1 by level in Start.
    /// </summary>
    [SerializeField] private float m_windPower = 1;
    /// <summary>
    /// True while the draw zoom may still narrow the field of view. It is cleared once waitTime
    /// passes 1.5 s and set again after a shot or when the cancel button is hidden.
    /// </summary>
    private bool CanToBig = true;
    /// <summary>
    /// Finger position at the last drag re-base, compared with LastPos on each held frame.
    /// </summary>
    private Vector3 now = Vector3.zero;
    /// <summary>
    /// Camera turn multiplier, 18 while drawing and 24 once a shot is ready; ChangeVector picks the
    /// value each frame.
    /// </summary>
    private float moveSpeed = 18f;

    int direction;
    float windPower;
    private float windFactor = 0;
    /// <summary>
    /// Per-axis wind offset, each component 0 or ±0.02, chosen by GetVector3. It is scaled by
    /// windFactor and m_windPower before being added to the aim direction.
    /// </summary>
    private float x = 0.02f;
    private float y = 0.02f;
    private float z = 0.02f;
    #endregion
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// The order here matters. The rest transforms are captured before any drag rotates them.
    /// CreateNewArrow prepares the first arrow, and LoadData fills the tween list and rest poses
    /// that MoveArrow and ResetPos rely on.
    /// </summary>
    void Start()
    {
        if (GameManager.Instance.NowLevel <= 10)
        {
            m_windPower = 0;
        }
        else
        {
            m_windPower = 1;
        }


        InitCaPos = CharactorCamera.transform.localPosition;
        InitCaRotation = CharactorCamera.transform.localEulerAngles;
        InitRwPos = CharactorObj.transform.localPosition;
        InitRwRotation = CharactorObj.transform.localEulerAngles;
        initTargetRot1 = Xian1.transform.localEulerAngles;
        initTargetRot2 = Xian2.transform.localEulerAngles;

        rect = UICanvas.GetComponent<RectTransform>();
        // Screen width in pixels, capped later in ChangeFrameAddtime.
        Width = Screen.width;

        ShotVec = new Vector3(0, 0, 1);

        Arrow.layer = LayerMask.NameToLayer("Arrow");

        CreateNewArrow();
        RedDotMananger._instance.BehaviorManagement(false);
        LoadData();
        StartGameRandomWindDirection();
    }
    void Update()
    {
        // Pressing A stops game time by setting Time.timeScale to 0.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Time.timeScale = 0;
        }
        // No input is handled while paused, while the camera follows a fired arrow, or while a
        // shot is in flight, so a press in those states is dropped.
        if (GameManager.Instance.isPause || GameManager.Instance.IsCameraChange)
        {
            return;
        }
        if (GameManager.Instance.IsShoting == true)
        {
            return;
        }
        // A press places StartPosObj at the finger in canvas-local coordinates and resets the draw
        // timers, direction labels and camera angles, so each draw starts from zero.
        if (Input.GetMouseButtonDown(0))
        {//开始按下
            UIManager.Instance.GetUI<UIStatusView>().ImmediateCameraMove();
            CharacterControl.Instance.LaGongDengDai();
            waitTime = 0;
            Vector2 v;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, Input.mousePosition, UICamera, out v);
            StartPosObj.transform.localPosition = v;
            StartPos = StartPosObj.transform.localPosition;
            addTime = 0;
            FrameAddTime = 0;

            GameManager.Instance.isDown = true;

            LeftOrRight = "none";
            UpOrDown = "none";

            Xrotate = 0;
            Yrotate = 0;
        }

        // isDown keeps the draw alive across frames until a release either shoots or rolls back.
        if (GameManager.Instance.isDown)
        {
            if (Input.GetMouseButton(0))
            {//按住
                // Debug ray without wind, drawn in black beside the wind-bent red one.
                Ray p = new Ray(TargetPoint.transform.position, TargetPoint.transform.forward);
                RaycastHit m_hit;
                if (Physics.Raycast(p, out m_hit, Mathf.Infinity))
                {
                    Debug.DrawLine(p.origin, m_hit.point, Color.black);
                }
                // The wind offset is added to the aim direction; windFactor is zero until
                // StartGameRandomWindDirection runs, and m_windPower is zero up to level 10, so the
                // ray then follows TargetPoint exactly.
                ray = new Ray(TargetPoint.transform.position, TargetPoint.transform.forward + new Vector3(x, y, z) * windFactor * m_windPower);
                if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                {
                    Debug.DrawLine(ray.origin, hit.point, Color.red);
                }

                RedDotMananger._instance.BehaviorManagement(true);
                // MoveArrow runs on each held frame but starts the pull tweens only once per draw.
                MoveArrow();
                Vector2 v;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(rect, Input.mousePosition, UICamera, out v);
                LastPosObj.transform.localPosition = v;
                LastPos = LastPosObj.transform.localPosition;
                // Re-basing the drag: once the finger has been off the last snapshot for 0.1 s in
                // total, the anchor StartPos jumps to where the trailing StartPosObj has reached
                // and the lerp restarts. The camera therefore turns by recent movement rather than
                // by distance from the first press.
                if (now != LastPos)
                {
                    otherAddTime += Time.deltaTime;
                    if (otherAddTime >= 0.1f)
                    {
                        otherAddTime = 0;
                        now = LastPos;
                        StartPos = StartPosObj.transform.localPosition;
                        addTime = 0;
                    }
                }
                addTime += ChangeFrameAddtime();

                ChangeVector();

                // waitTime counts the hold. At 1 s the zoom stage begins, at 1.5 s the shot
                // becomes ready with a sound, and at 1.7 s the cancel button appears.
                waitTime += Time.deltaTime;
                if (waitTime >= 1)
                {
                    if (waitTime >= 1.5f && !GameManager.Instance.CanShot)
                    {
                        GameManager.Instance.CanShot = true;
                        AudioManager.Instance.PlaySound(AudioType.Ready);
                    }
                    if (CanToBig)
                    {
                        if (waitTime <= 1.5f)
                        {

                            // Mathf.Lerp clamps its factor, so the field of view stays at 62.5
                            // until 1.2 s and then narrows toward 40. At 1.5 s the factor is 0.3,
                            // giving 62.5 − 22.5 × 0.3 = 55.75, which is held once CanToBig is
                            // cleared.
                            ChangeCameraDistance(waitTime - 1.2f);
                        }
                        else
                        {
                            CanToBig = false;
                        }
                    }

                    if (waitTime >= 1.7f && !isCancelButton)
                    {
                        UIManager.Instance.GetUI<UIStatusView>().SetCancelButton(true);
                        isCancelButton = true;
                    }
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                Debug.Log("开始按下 啊哈哈哈哈");
                // The bow is returned to rest on every release, whichever way the draw ends.
                ResetPos();
                RedDotMananger._instance.BehaviorManagement(false);
                // CanCancel is refreshed on every release: only a release over the shown cancel
                // button cancels.
                CanCancel = false;
                if (UIManager.Instance.GetUI<UIStatusView>() && isCancelButton)
                {
                    CanCancel = UIManager.Instance.GetUI<UIStatusView>().ComputePosition(LastPos);
                }
                // CanShot is only set after a 1.5 s hold, so an earlier release falls to the last
                // branch and never fires.
                if (GameManager.Instance.CanShot)
                {
                    if (!CanCancel)
                    {
                        // Same wind-bent ray as in the held frames, cast again from the current
                        // TargetPoint pose.
                        ray = new Ray(TargetPoint.transform.position, TargetPoint.transform.forward + new Vector3(x, y, z) * windFactor * m_windPower);
                        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
                        {
                            Debug.LogError(hit.transform.tag + "       偏移   +  taishou");
                            Debug.DrawLine(ray.origin, hit.point, Color.red);
                        }

                        // Clearing these ends the draw before firing. The new wind roll applies to
                        // the next shot, because this ray has already used the current values.
                        GameManager.Instance.CanShot = false;
                        waitTime = 0;
                        GameManager.Instance.isDown = false;
                        StartGameRandomWindDirection();
                        // Only these tags count as targets; any other hit becomes a straight shot
                        // without a target, and a ray that hits nothing (open sky) flies on as a
                        // miss on the far backdrop.
                        if (hit.transform != null && (hit.transform.tag == "Target" || hit.transform.tag == "Wooden" || hit.transform.tag == "Doll" ||
                        hit.transform.tag == "Chicken" || hit.transform.tag == "Duck" || hit.transform.tag == "Craft" ||
                        hit.transform.tag == "HumanTarget" || hit.transform.tag == "Bomb"))
                        {
                            GameManager.Instance.NowTargetName = hit.transform.tag;
                            GameManager.Instance.HaveTarget = true;
                            GameManager.Instance.NowItemName = hit.transform.name;
                            TweenMananger.StopTween();
                            // Shot sends the arrow to the hit point; NextStep and RecoverChaRot
                            // then return the character and camera to rest.
                            Shot(hit.point);
                            CharacterControl.Instance.NextStep();
                            RecoverChaRot();
                        }
                        else
                        {
                            GameManager.Instance.HaveTarget = false;
                            // A non-target hit keeps its tag as the target name, and a miss into
                            // the sky is named Far.
                            GameManager.Instance.NowTargetName = hit.transform != null ? hit.transform.tag : "Far";
                            if (hit.transform == null)
                            {
                                // No backdrop will take this arrow, so it is spent now.
                                hit.point = ray.origin + ray.direction * 1000;
                                UIManager.Instance.GetUI<UIStatusView>().ReduceArrowNum();
                            }
                            TweenMananger.StopTween();
                            ShotNoTarget(hit.point);
                            CharacterControl.Instance.NextStep();
                            RecoverChaRot();
                        }
                    }
                    else
                    {
                        // Cancelled over the button: the ready state and timer are cleared and the
                        // zoom is undone without firing, so the prepared arrow stays for the next
                        // draw.
                        GameManager.Instance.CanShot = false;
                        waitTime = 0;
                        CharacterControl.Instance.CancelBack();
                        if (CharactorCamera.fieldOfView != 62.5f)
                        {
                            CharactorCamera.fieldOfView = 62.5f;
                        }
                        GameManager.Instance.isDown = false;
                        RecoverChaRot();
                    }

                }
                else
                {
                    // Released before the shot was ready: the same rollback as a cancel. waitTime
                    // is left as it is and is zeroed by the next press.
                    CharacterControl.Instance.CancelBack();
                    if (CharactorCamera.fieldOfView != 62.5f)
                    {
                        CharactorCamera.fieldOfView = 62.5f;
                    }
                    GameManager.Instance.isDown = false;
                    RecoverChaRot();
                }
                // Hiding the cancel button also re-enables the draw zoom for the next draw.
                if (isCancelButton)
                {
                    UIManager.Instance.GetUI<UIStatusView>().SetCancelButton(false);
                    isCancelButton = false;
                    CanToBig = true;
                }
            }
        }

    }
    #region 随机风 ，数据写入
    /// <summary>
    /// 开始游戏随机风向
    /// </summary>
    public void StartGameRandomWindDirection()
    {
        windFactor = 0;
        windPower = UnityEngine.Random.Range(0f, 3f);
        Debug.Log(windPower + "   风力");
        // windPower is a float in [0, 3), so equality with 2 is almost never true and the
        // divide-by-3 branch is the normal path; e.g. windPower 1.5 with weaponAddition 0.2 gives
        // windFactor = 1.5 / 3 * 0.8 = 0.4.
        windFactor = windPower == 2 ? windPower / 4 * (1 - GameManager.Instance.weaponAddition) : windPower / 3 * (1 - GameManager.Instance.weaponAddition);
        GetVector3();
    }

    /// <summary>
    /// 获取上传数据
    /// </summary>
    public string GetDirectionData()
    {
        // Formats the current wind as the direction index, a slash, and windPower to one decimal;
        // for example, direction 3 and power 1.74 give 3/1.7.
        return direction + "/" + windPower.ToString("f1");
    }

    public void GetVector3()
    {
        // Integer Random.Range excludes its upper bound, so direction is 0 to 4. Case 0 removes
        // the wind offset entirely, and the other cases set each component to ±0.02.
        direction = UnityEngine.Random.Range(0, 5);
        Debug.Log(direction + "   方向");
        switch (direction)
        {
            case 0:
                x = y = z = 0;
                break;
            case 1:
                x = y = z = 0.02f;
                break;
            case 2:
                x = -0.02f;
                y = z = 0.02f;
                break;
            case 3:
                x = y = -0.02f;
                z = 0.02f;
                break;
            case 4:
                x = z = 0.02f;
                y = -0.02f;
                break;
        }
    }
    #endregion
    /// <summary>
    /// Arrow.Fire takes over the flight toward the point. IsCameraChange makes Update ignore input
    /// meanwhile. The arrow joins ArrowList under ArrowPool, and WaitToCreate replaces NewArrow
    /// half a second later. The zoom is undone so the next draw starts at 62.5.
    /// </summary>
    void Shot(Vector3 hitpoint)
    {
        NewArrow.SetActive(true);
        Debug.LogError("有目标的射击");
        NewArrow.GetComponent<Arrow>().Fire(hitpoint);
        AudioManager.Instance.PlaySound(AudioType.Shot2);
        GameManager.Instance.IsCameraChange = true;
        GameManager.Instance.ArrowList.Add(NewArrow);
        NewArrow.transform.SetParent(ArrowPool.transform);
        StartCoroutine(WaitToCreate());
        CharactorCamera.fieldOfView = 62.5f;
        CanToBig = true;
        UIManager.Instance.GetUI<UIStatusView>().ChangeCamera();
    }
    /// <summary>
    /// StartTrail is called here, and StraightShot is given the unit direction to the point. The
    /// later eulerAngles assignment overrides the LookAt, so the arrow ends up with the rotation of
    /// TargetPoint's parent. The collider stops being a trigger so the arrow collides with what it
    /// meets.
    /// </summary>
    void ShotNoTarget(Vector3 hitpoint)
    {
        Debug.LogError("没目标的射击");
        NewArrow.SetActive(true);
        NewArrow.GetComponent<Arrow>().StraightShot((hitpoint - NewArrow.transform.position).normalized);
        NewArrow.transform.LookAt(hitpoint - NewArrow.transform.position);
        AudioManager.Instance.PlaySound(AudioType.Shot);
        GameManager.Instance.ArrowList.Add(NewArrow);
        NewArrow.transform.eulerAngles = TargetPoint.transform.parent.eulerAngles;
        NewArrow.GetComponent<BoxCollider>().isTrigger = false;
        GameManager.Instance.IsCameraChange = true;
        NewArrow.transform.SetParent(ArrowPool.transform);
        NewArrow.GetComponent<Arrow>().StartTrail();
        StartCoroutine(WaitToCreate());
        CharactorCamera.fieldOfView = 62.5f;
        CanToBig = true;
        UIManager.Instance.GetUI<UIStatusView>().ChangeCamera();
    }

    /// <summary>
    /// Clones the Arrow template in place as an inactive child of this object. The local scale is
    /// copied after SetParent because reparenting while keeping the world position adjusts the
    /// scale to this object.
    /// </summary>
    void CreateNewArrow()
    {
        NewArrow = Instantiate(Arrow, Arrow.transform.position, Arrow.transform.rotation);
        NewArrow.transform.SetParent(transform);
        NewArrow.transform.localScale = Arrow.transform.localScale;
        NewArrow.SetActive(false);
    }

    /// <summary>
    /// Until the half second passes, NewArrow still refers to the arrow in flight.
    /// </summary>
    IEnumerator WaitToCreate()
    {

        yield return new WaitForSeconds(0.5f);
        CreateNewArrow();
    }

    /// <summary>
    /// The parameter shadows the waitTime field and is used as the clamped Lerp factor from 62.5 to
    /// 40.
    /// </summary>
    void ChangeCameraDistance(float waitTime)
    {
        float m_fieldOfView = Mathf.Lerp(62.5f, 40, waitTime);
        if (CharactorCamera.fieldOfView != m_fieldOfView)
        {
            CharactorCamera.fieldOfView = m_fieldOfView;
        }
    }

    /// <summary>
    /// Restores only the rotations captured in Start; positions are not touched.
    /// </summary>
    void RecoverChaRot()
    {
        CharactorObj.transform.localEulerAngles = InitRwRotation;
        CharactorCamera.transform.localEulerAngles = InitCaRotation;
    }

    /// <summary>
    /// Turns the character camera from the drag. The anchor StartPos moves toward the finger, and
    /// each frame the gap between them turns the camera in proportion, up to about ±16 degrees.
    /// With no gap, the camera keeps drifting 0.01 degrees per frame in the last direction.
    /// </summary>
    void ChangeVector()
    {
        // Records the drag direction as text; an equal x counts as Left and an equal y as Up.
        if (StartPos.x >= LastPos.x)
        {
            if (LeftOrRight != "Left")
            {
                LeftOrRight = "Left";
            }
        }
        else
        {
            if (LeftOrRight != "Right")
            {
                LeftOrRight = "Right";
            }
        }
        if (StartPos.y > LastPos.y)
        {
            if (UpOrDown != "Down")
            {
                UpOrDown = "Down";
            }
        }
        else
        {
            if (UpOrDown != "Up")
            {
                UpOrDown = "Up";
            }
        }

        // StartPosObj trails the finger by the lerp progress; when the progress reaches 1, the
        // anchor catches up and the lerp restarts.
        Vector3 v = Vector3.Lerp(StartPos, LastPos, addTime);

        StartPosObj.transform.localPosition = v;


        if (addTime >= 1)
        {

            StartPos = LastPos;
            addTime = 0;
        }

        if (GameManager.Instance.CanShot)
        {
            if (moveSpeed != 24)
            {
                moveSpeed = 24;
            }
        }
        else
        {
            if (moveSpeed != 18)
            {
                moveSpeed = 18;
            }
        }
        // Example: a vertical gap of 220 at moveSpeed 18 adds 0.02 × 0.5 × 18 = 0.18 degrees to
        // Xrotate this frame. The cap is checked before adding, so a value can pass 16 by at most
        // one step.
        if (StartPos != LastPos)
        {

            if (LastPos.y - StartPos.y > 0)
            {
                if (Xrotate < 16)
                {
                    Xrotate += 0.02f * Mathf.Abs((LastPos.y - StartPos.y) / 440) * moveSpeed;
                    if (!xIsAdd)
                    {
                        xIsAdd = true;
                    }
                }
            }
            else
            {
                if (Xrotate > -16)
                {
                    Xrotate -= 0.02f * Mathf.Abs((LastPos.y - StartPos.y) / 440) * moveSpeed;
                    if (xIsAdd)
                    {
                        xIsAdd = false;
                    }
                }
            }
            if (LastPos.x - StartPos.x > 0)
            {
                if (Yrotate < 16)
                {
                    Yrotate += 0.02f * Mathf.Abs((LastPos.x - StartPos.x) / 340) * moveSpeed;
                    if (!yIsAdd)
                    {
                        yIsAdd = true;
                    }
                }
            }
            else
            {
                if (Yrotate > -16)
                {
                    Yrotate -= 0.02f * Mathf.Abs((LastPos.x - StartPos.x) / 340) * moveSpeed;
                    if (yIsAdd)
                    {
                        yIsAdd = false;
                    }
                }
            }
        }
        else
        {
            if (xIsAdd)
            {
                if (Xrotate < 16)
                {
                    Xrotate += 0.01f;
                }
            }
            else
            {
                if (Xrotate > -16)
                {
                    Xrotate -= 0.01f;
                }
            }
            if (yIsAdd)
            {
                if (Yrotate < 16)
                {
                    Yrotate += 0.01f;
                }
            }
            else
            {
                if (Yrotate > -16)
                {
                    Yrotate -= 0.01f;
                }
            }
        }
        // Xrotate is negated so that an upward drag, which raises Xrotate, tilts the camera up.
        CharactorCamera.transform.localEulerAngles = new Vector3(-Xrotate, Yrotate, 0);
    }

    /// <summary>
    /// Returns the lerp step per frame: 0.01 when the drag gap exceeds the width threshold,
    /// otherwise 0.01 scaled by gap/340, so short gaps move the anchor more slowly. On a 1080-wide
    /// screen, a gap of 170 gives 0.005, and a zero gap counts as 1, giving about 0.00003.
    /// </summary>
    float ChangeFrameAddtime()
    {
        if (Width > 1080)
        {
            Width = 1080;
        }
        TotalWidth = Width * WidthBi;
        TotalDistance = Vector3.Distance(StartPos, LastPos);
        if (TotalDistance <= 0)
        {
            TotalDistance = 1;
        }
        if (TotalDistance > TotalWidth)
        {
            FrameAddTime = 0.01f;
        }
        else
        {
            FrameAddTime = 0.01f * (TotalDistance / 340);
        }

        return FrameAddTime;
    }

    //////////////弓部分////////////
    public void LoadData()
    {
        // Records the rest pose of arrowAni and the pull end point from the child named exit. This
        // must run before MoveArrow or ResetPos, which use the tween list created here.
        tweens = new List<Tween>();
        startpos = arrowAni.transform.localPosition;
        exitpos = transform.Find("exit").localPosition;
        rotate = arrowAni.transform.localEulerAngles;
        arrowAni.gameObject.SetActive(true);
    }
    public void ResetPos()
    {
        // Draw tweens are killed before the return tweens start, so both sets do not drive the same
        // transforms and none is left behind in the tween engine.
        foreach (var i in tweens)
        {
            i.Kill();
        }
        tweens.Clear();
        // The return tweens last time − 0.4 s. After a full draw, time has stopped just past 0.65,
        // giving a return of about a quarter second. These tweens are not stored in tweens, so a
        // later kill does not touch them.
        DOTween.To(() => arrowAni.transform.localPosition, x => arrowAni.transform.localPosition = x, startpos, time - 0.4f);
        DOTween.To(() => arrowAni.transform.localEulerAngles, x => arrowAni.transform.localEulerAngles = x, rotate, time - 0.4f);
        DOTween.To(() => Xian1.transform.localEulerAngles, x => Xian1.transform.localEulerAngles = x, initTargetRot1, time - 0.4f);
        DOTween.To(() => Xian2.transform.localEulerAngles, x => Xian2.transform.localEulerAngles = x, initTargetRot2, time - 0.4f);
        time = 0;
        ismove = false;
    }
    public void MoveArrow()
    {
        // time grows by the fixed time step on each call, which comes once per held frame rather
        // than once per physics step.
        if (time <= 0.65)
            time += Time.fixedDeltaTime;
        // The pull animation starts after about 0.44 s and runs only once per draw, guarded by
        // ismove until ResetPos clears it.
        if (time >= 0.44f)
        {
            if (ismove)
            {
                return;
            }
            // Pull tweens, all over 0.7 s: arrowAni tilts 2 degrees and slides to the exit point,
            // while both strings ease to their drawn angles. They are kept in tweens so ResetPos
            // can kill them.
            tweens.Add(DOTween.To(() => arrowAni.transform.localEulerAngles, x => arrowAni.transform.localEulerAngles = x, arrowAni.transform.localEulerAngles + new Vector3(2, 0, 0), 0.7f).SetDelay(0.1f));
            tweens.Add(DOTween.To(() => arrowAni.transform.localPosition, x => arrowAni.transform.localPosition = x, exitpos, 0.7f));
            tweens.Add(DOTween.To(() => Xian1.transform.localEulerAngles, x => Xian1.transform.localEulerAngles = x, targetRot1, 0.7f).SetEase(Ease.OutQuart));
            tweens.Add(DOTween.To(() => Xian2.transform.localEulerAngles, x => Xian2.transform.localEulerAngles = x, targetRot2, 0.7f).SetEase(Ease.OutQuart));
            ismove = true;
        }
    }



    /// <summary>
    /// Tweens the given object's local position to 20 units short of pos on z over 1.8 s, speeding
    /// up as it goes.
    /// </summary>
    private void FollowCameraMove(GameObject go, Vector3 pos)
    {
        go.transform.DOLocalMove(pos - new Vector3(0, 0, 20), 1.8f).SetEase(Ease.InQuad);

    }


}
