/*
 * Drives the in-level HUD and camera flow. Start picks an intro camera and wires the buttons to
 * the OrderCallback fields. Init then reads the current stage's medal scores from GameManager and
 * lays out the score bar, and InitCameraMove flies the intro camera onto CharactorCamera before
 * showing the wind panel. ChangeCamera picks a shot camera from GameManager.NowTargetName.
 * AddScore raises NowScore, animates the bar through SlowAddScore and batches a score popup; three
 * seconds later, RecoverCamera either loads the Balance scene or returns to CharactorCamera.
 * ReduceArrowNum uses up the arrow icons and flags the level's end after the last one.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIStatusView : UIBase
{
    [SerializeField]
    public GameObject[] InitCameraPool;
    private GameObject InitCamera;
    public GameObject CharactorCamera;
    public GameObject StopPage;
    public Camera[] CameraPool;
    public Camera nowCamera;
    public Button btn_Pause, btn_SelectPage, btn_Back, btn_Cancel;
    public Slider slider_Score;
    public Text text_Stage, text_NowScore, text_TargetScore, text_Quan;
    // WindPowerUi
    public Text text_windPower;
    public Image image_Gold, image_Sliver, image_Copper;
    public Sprite HaveSprite, NoSprite;
    public List<GameObject> ArrowList;
    public OrderCallback OnClickPause, OnClickBack, OnClickSelect, OnClickCancel;

    private float SliderLength;
    private float RealSliderLength;
    private float GoldScore, SliverScore, CopperScore;
    private float initScore;
    private bool CanFastForward;
    private bool GoldCanRotate, SliverCanRotate, CopperCanRotate;
    private Stage nowstage;
    private Vector3 CancelPos;

    // WindPowerCamear
    public GameObject m_windPowerUi;
    public Text m_windPoweSize;
    public Image m_windPoweImage;
    public CanvasGroup m_windpowerCanvasGroup;
    private float stopTime;
    Tweener t1, t2;
    /// <summary>
    /// Arrow rotations in degrees, indexed by wind direction minus one: direction 1 is 260, 2 is 0,
    /// 3 is 90 and 4 is 180.
    /// </summary>
    int[] windAngles = new int[] { 260, 0, 90, 180 };
    /// <summary>
    /// Set when WaitToChangeCamera starts and cleared by RecoverCamera.
    /// </summary>
    public bool IsWait;

    /// <summary>
    /// Expects "direction/strength". Direction "0", or level 10 and below, hides the wind panel;
    /// otherwise direction must be 1 to 4 to index windAngles. Example: "3/5" shows 5 with the arrow
    /// at 90 degrees.
    /// </summary>
    public void SetWindPowerShowData(string text)
    {
        //0/0  1/1
        string[] dataList = text.Split('/');
        if (dataList[0] == "0" || MonoSingleton<GameManager>.Instance.NowLevel<=10)
        {
            m_windPowerUi.SetActive(false);
            return;
        }
        m_windPowerUi.SetActive(true);
        // UI设置
        m_windpowerCanvasGroup.alpha = 0;
        // Each showing restarts the panel near its parent's centre. It grows to scale 3, then
        // after one second shrinks to 2 and slides to (420, 607, 0).
        m_windPowerUi.transform.localPosition = Vector3.one;
        m_windPowerUi.transform.DOScale(new Vector3(3, 3, 3), 0.5f);
        DOTween.To(() => m_windpowerCanvasGroup.alpha, x => m_windpowerCanvasGroup.alpha = x, 1, 0.1f);
        m_windPoweSize.text = dataList[1] + string.Empty;
        m_windPoweImage.transform.localEulerAngles = new Vector3(0, 0, windAngles[(int.Parse(dataList[0]) - 1)]);// 修改图片形态
        m_windPoweImage.transform.localPosition = Vector3.zero;
        // Tweening stopTime acts as a one-second timer. stopTime is never reset, so later calls
        // tween from 1 to 1, which still takes one second.
        DOTween.To(()=>stopTime,x=>stopTime=x,1,1).OnComplete(() => {
            m_windPowerUi.transform.DOScale(new Vector3(2, 2, 2), 0.5f);
            DOTween.To(() => m_windPowerUi.transform.localPosition, x => m_windPowerUi.transform.localPosition = x, new Vector3(420, 607, 0), 0.5f);
        });
    }
    private void Start()
    {
        MonoSingleton<AudioManager>.Instance.ChangeBgm(AudioType.Bgm1);
        // The int overload of Random.Range excludes its upper bound, so only entries 0 and 1 of
        // InitCameraPool are ever chosen.
        int Index = Random.Range(0, 2);
        InitCamera = InitCameraPool[Index];
        InitCamera.SetActive(true);
        Debug.LogError("进入了游戏场景");
        btn_Pause.onClick.AddListener(Pause);
        btn_Back.onClick.AddListener(Back);
        // Pause also calls SetWindPowerShowData("0/0") to hide the wind panel; Back shows it again
        // through SetWindPowerUi if the level has wind.
        btn_Back.onClick.AddListener(SetWindPowerUi);
        btn_SelectPage.onClick.AddListener(SelectPage);
        btn_SelectPage.onClick.AddListener(() => { WaveMananger.GetWaveMananger().CloseScene(); });
        btn_Pause.onClick.AddListener(() => { SetWindPowerShowData("0/0"); });
        btn_Cancel.onClick.AddListener(Cancel);
        // The slider's width sets the marker scale; Init positions the markers within
        // RealSliderLength, measured from the slider's centre.
        SliderLength = slider_Score.transform.GetComponent<RectTransform>().sizeDelta.x;
        RealSliderLength = SliderLength - 10;
        // Stored so that ComputePosition tests against where the cancel button started.
        CancelPos = btn_Cancel.transform.localPosition;
        Init();
        InitCameraMove();
    }
    /// <summary>
    /// 暂停
    /// </summary>
    void Pause()
    {
        OnClickPause();
    }
    void Back()
    {
        OnClickBack();
    }
    void SelectPage()
    {
        OnClickSelect();
    }
    void Cancel()
    {
        OnClickCancel();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        MonoSingleton<GameManager>.Instance.IsCameraChange = false;
        MonoSingleton<GameManager>.Instance.NowScore = 0;
        // NowLevel is 1-based, so level 1 reads ReadStageList[0].
        nowstage = MonoSingleton<GameManager>.Instance.ReadStageList[MonoSingleton<GameManager>.Instance.NowLevel - 1];
        WaveMananger.GetWaveMananger().SetWaveData(MonoSingleton<GameManager>.Instance.NowLevel, null);
        GoldScore = nowstage.Gold;
        SliverScore = nowstage.Sliver;
        CopperScore = nowstage.Copper;
        slider_Score.value = 0;
        GoldCanRotate = true;
        SliverCanRotate = true;
        CopperCanRotate = true;
        Debug.LogError(GoldScore + " " + SliverScore + " " + CopperScore + " " + CopperScore / GoldScore);
        // Markers sit at their fraction of GoldScore along the bar, with 0 at its centre: gold
        // 300, copper 100 and RealSliderLength 390 give (1/3 - 0.5) * 390 = -65.
        image_Copper.transform.localPosition = new Vector3((CopperScore / GoldScore - 0.5f) * RealSliderLength, image_Copper.transform.localPosition.y);
        image_Sliver.transform.localPosition = new Vector3((SliverScore / GoldScore - 0.5f) * RealSliderLength, image_Sliver.transform.localPosition.y);
        // The gold ratio is 1 by construction, so its marker sits at the right end,
        // RealSliderLength / 2.
        image_Gold.transform.localPosition = new Vector3(RealSliderLength / 2, image_Gold.transform.localPosition.y);
        text_NowScore.text = MonoSingleton<GameManager>.Instance.NowScore.ToString();
        text_TargetScore.text = GoldScore.ToString();
        text_Stage.text = MonoSingleton<GameManager>.Instance.NowLevel.ToString();
        text_Quan.text = CopperScore.ToString();
        MonoSingleton<GameManager>.Instance.IsShoting = false;
        for (int i = 0; i < ArrowList.Count; i++)
        {
            // Restores every arrow icon to available; ReduceArrowNum consumes them in order.
            ArrowList[i].GetComponent<Image>().sprite = HaveSprite;
        }
        MonoSingleton<GameManager>.Instance.CanBanlance = false;
    }
    /// <summary>
    /// 初始化相机位置
    /// </summary>
    private void InitCameraMove()
    {
        // Stays true only while the intro tweens run, which lets ImmediateCameraMove skip them.
        CanFastForward = true;
        // Both tweens move the intro camera onto the character camera's local pose in 4 seconds.
        // The position tween hands over to CharactorCamera, and the rotation tween brings up the
        // wind panel.
        t1=InitCamera.transform.DOLocalMove(CharactorCamera.transform.localPosition, 4).SetEase(Ease.Linear).OnComplete(() => {
            CharactorCamera.GetComponent<Camera>().enabled = true;
            InitCamera.SetActive(false);
            CanFastForward = false;           
           
        });
        t2=InitCamera.transform.DOLocalRotate(CharactorCamera.transform.localEulerAngles, 4).SetEase(Ease.Linear).OnComplete(() => {
            SetWindPowerShowData(ArrowController.Instance.GetDirectionData());
        });
    }
    /// <summary>
    /// 设置小人UI的显示
    /// </summary>
    public void SetWindPowerUi()
    {
        // Uses the same conditions as SetWindPowerShowData but only re-shows the panel, without
        // replaying its animation.
        if (ArrowController.Instance.GetDirectionData().Split('/')[0] != "0" && MonoSingleton<GameManager>.Instance.NowLevel > 10)
        {
            m_windPowerUi.SetActive(true);
        }
    }
    /// <summary>
    /// 立马改变相机
    /// </summary>
    public void ImmediateCameraMove()
    {
        if (CanFastForward)
        {
            // Kill leaves OnComplete callbacks unrun, so the hand-over and wind panel steps from
            // both tweens are repeated here.
            t1.Kill();
            t2.Kill();
            CharactorCamera.GetComponent<Camera>().enabled = true;
            InitCamera.SetActive(false);
            CanFastForward = false;
            SetWindPowerShowData(ArrowController.Instance.GetDirectionData());
        }
    }
    /// <summary>
    /// 视角改变
    /// </summary>
    public void ChangeCamera()
    {
        Debug.LogError(MonoSingleton<GameManager>.Instance.NowTargetName);
        // With no target hit, the camera depends on NowTargetName; names not listed fall back to
        // CameraPool[0].
        if (!MonoSingleton<GameManager>.Instance.HaveTarget)
        {
            if (MonoSingleton<GameManager>.Instance.NowTargetName == "XiGua" || MonoSingleton<GameManager>.Instance.NowTargetName == "Apple" || MonoSingleton<GameManager>.Instance.NowTargetName == "Chicken"
                || MonoSingleton<GameManager>.Instance.NowTargetName == "Pineapple")
            {
                nowCamera = CameraPool[1];
            }
            else if (MonoSingleton<GameManager>.Instance.NowTargetName == "Dish" || MonoSingleton<GameManager>.Instance.NowTargetName == "Bottle" || MonoSingleton<GameManager>.Instance.NowTargetName == "BadPerson")
            {
                // Uses the current arrow's Camera child, reset to sit 0.6 behind and 0.06 above
                // it, facing along it.
                nowCamera = ArrowController.Instance.NewArrow.transform.Find("Camera").GetComponent<Camera>();
                nowCamera.transform.localEulerAngles = Vector3.zero;
                nowCamera.transform.localPosition = new Vector3(0, 0.06f, -0.6f);
                Debug.LogError(nowCamera.transform.localPosition + " " + nowCamera.transform.position);

            }
            else if (MonoSingleton<GameManager>.Instance.NowTargetName == "Floor" || MonoSingleton<GameManager>.Instance.NowTargetName == "Far" || MonoSingleton<GameManager>.Instance.NowTargetName == "Wall"
                || MonoSingleton<GameManager>.Instance.NowTargetName == "Tie" || MonoSingleton<GameManager>.Instance.NowTargetName == "Mask")
            {
                nowCamera = CameraPool[0];
                // These names are scored as a miss. After one second, WaitToChangeCamera calls
                // AddScore(0), which shows MISS unless other points arrive within the popup
                // window, and which also starts the camera recovery.
                StartCoroutine(WaitToChangeCamera());
            }
            else
            {
                nowCamera = CameraPool[0];
            }
            nowCamera.gameObject.SetActive(true);
        }
        else
        {
            // Range(1, 3) yields 1 or 2, choosing FollowCamera1 or FollowCamera2; Doll and
            // HumanTarget always get FollowCamera1.
            int index = Random.Range(1, 3);
            if (MonoSingleton<GameManager>.Instance.NowTargetName == "Doll" || MonoSingleton<GameManager>.Instance.NowTargetName == "HumanTarget")
            {
                index = 1;
            }
            nowCamera = ArrowController.Instance.NewArrow.transform.Find("FollowCamera" + index.ToString()).GetComponent<Camera>();
            nowCamera.gameObject.SetActive(true);
        }
        // Only the Camera component is disabled, so CharactorCamera's object and children stay
        // active.
        CharactorCamera.GetComponent<Camera>().enabled = false;
    }
    public void FlankCamear()
    {
        // DelayToOpen shows the arrow camera at (114, 59, 310) immediately. SetTimeLocal receives
        // 1 both when the shot opens and when it closes, restoring Time.timeScale to 1.
        CamearMananger.GetCamearMananger().CamearDataSet(ArrowController.Instance.GetCamear,ArrowController.Instance.NewArrow.transform, new Vector3(114, 59, 310),SetTimeLocal).SetOpenTime(0.3f, 3, GamEnum.CamearOpneType.DelayToOpen);
    }
    /// <summary>
    /// 设置时间缩放
    /// </summary>
    /// <param name="time"></param>
    public void SetTimeLocal(float time)
    {
        Time.timeScale = time;
    }
    /// <summary>
    /// 等待改变镜头
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitToChangeCamera()
    {
        IsWait = true;
        yield return new WaitForSeconds(1);
        AddScore(0);
  
    }
    /// <summary>
    /// 外部调用镜头
    /// </summary>
    public void OutSideGetChange()
    {
        StartCoroutine(WaitToChangeCamera());
    }
    private float ShowScore;
    /// <summary>
    /// 加分
    /// </summary>
    /// <param name="score"></param>
    public void AddScore(int score)
    {
        initScore = MonoSingleton<GameManager>.Instance.NowScore;
        MonoSingleton<GameManager>.Instance.NowScore += score;
        // ShowScore sums points until waitToShowScore shows them, so hits within half a second
        // appear as one popup.
        ShowScore += score;
        //目前分数
        if (slider_Score.value < 1)
        {
            // Restarting by name makes SlowAddScore recompute its gap from the new total. Both
            // calls need the string form so that they find the same coroutine.
            StopCoroutine("SlowAddScore");
            StartCoroutine("SlowAddScore");
        }
        if (!isShowing)
        {
            StartCoroutine(waitToShowScore());
        }
        text_NowScore.text = MonoSingleton<GameManager>.Instance.NowScore.ToString();
        // Every call, including AddScore(0), schedules its own goal sound after 1 second and its
        // own camera recovery after 3 seconds.
        StartCoroutine(waitToPlayAudio());
        StartCoroutine(RecoverCamera());
    }
    private IEnumerator waitToPlayAudio()
    {
        yield return new WaitForSeconds(1);
        MonoSingleton<AudioManager>.Instance.PlaySound(AudioType.Goal);
    }
    private IEnumerator RecoverCamera()
    {
        yield return new WaitForSeconds(3);
        TweenMananger.PlayTween();
        MonoSingleton<GameManager>.Instance.IsCameraChange = false;
        Time.timeScale = 1;
        // ReduceArrowNum sets CanBanlance when the last arrow is used; either that flag or
        // reaching GoldScore ends the level.
        if (MonoSingleton<GameManager>.Instance.CanBanlance || MonoSingleton<GameManager>.Instance.NowScore >= GoldScore)
        {
            // Clears the colour buffer to black, leaving depth untouched, before loading the
            // Balance scene.
            GL.Clear(false, true, Color.black);
            MonoSingleton<GameManager>.Instance.LoadScene("Balance");
        }
        else
        {
            // Play resumes from CharactorCamera, and the wind panel replays with the current
            // arrow's direction data.
            CharactorCamera.GetComponent<Camera>().enabled = true;
            nowCamera.gameObject.SetActive(false);
            SetWindPowerShowData(ArrowController.Instance.GetDirectionData());
        }
        if(IsWait)
        {
            IsWait = false;
        }
    }
    /// <summary>
    /// 慢慢加分
    /// </summary>
    /// <returns></returns>
    private float displayScore;
    private IEnumerator SlowAddScore()
    {
        // The gap is captured once, so the bar covers it in 1 / fixedDeltaTime frames whatever the
        // frame time. Example: score 100, displayScore 40, fixedDeltaTime 0.02 gives 1.2 per frame
        // over 50 frames. displayScore can overshoot by up to one step.
        float gap = MonoSingleton<GameManager>.Instance.NowScore - displayScore;
        while (true)
        {
            if (displayScore < MonoSingleton<GameManager>.Instance.NowScore)
            {
                displayScore += Time.fixedDeltaTime * gap;
                // The bar value is the fraction of GoldScore; for example, 150 of 300 sets 0.5.
                slider_Score.value = displayScore / GoldScore;
                // Each medal spins three full turns (1080 degrees) once per level, because the
                // CanRotate flags are only reset in Init.
                if (displayScore >= CopperScore && CopperCanRotate)
                {
                    DOTween.To(() => image_Copper.transform.localEulerAngles, (e) => image_Copper.transform.localEulerAngles = e, new Vector3(0, 1080, 0), 1).SetEase(Ease.OutCubic);
                    CopperCanRotate = false;
                }
                if (displayScore >= SliverScore && SliverCanRotate)
                {
                    DOTween.To(() => image_Sliver.transform.localEulerAngles, (e) => image_Sliver.transform.localEulerAngles = e, new Vector3(0, 1080, 0), 1).SetEase(Ease.OutCubic);
                    SliverCanRotate = false;
                }
                if (displayScore >= GoldScore && GoldCanRotate)
                {
                    DOTween.To(() => image_Gold.transform.localEulerAngles, (e) => image_Gold.transform.localEulerAngles = e, new Vector3(0, 1080, 0), 1).SetEase(Ease.OutCubic);
                    GoldCanRotate = false;
                }
            }
            else
            {
                slider_Score.value = displayScore / GoldScore;
                // Once caught up, it sets the final value and stops itself by name, which works
                // because AddScore starts it by name.
                StopCoroutine("SlowAddScore");
            }
            yield return null;
        }
        
    }
    private bool isShowing;
    private IEnumerator waitToShowScore()
    {
        isShowing = true;
        yield return new WaitForSeconds(0.5f);
        // A zero total after the window, such as from AddScore(0) calls alone, shows MISS.
        if(ShowScore==0)
        {
            UIHintMananger._instance.SetShowData("MISS");
        }
        else
        {
            UIHintMananger._instance.SetShowData(ShowScore.ToString());
        }
        ShowScore = 0;
        isShowing = false;
    }
    /// <summary>
    /// 减少飞枪的数量
    /// </summary>
    public void ReduceArrowNum()
    {
        for (int i = 0; i < ArrowList.Count; i++)
        {
            // Consumes only the first available icon. With three icons, the third call marks the
            // last one and sets CanBanlance, and later calls change nothing.
            if (ArrowList[i].GetComponent<Image>().sprite == HaveSprite)
            {
                ArrowList[i].GetComponent<Image>().sprite = NoSprite;
                if (i == ArrowList.Count - 1)
                {
                    MonoSingleton<GameManager>.Instance.CanBanlance = true;
                }
                return;
            }
        }
    }
    /// <summary>
    /// 设置相机的父类为飞枪节点
    /// </summary>
    public void SetCameraParent(Transform parent)
    {
        // Moves the current shot camera under parent, so it follows that transform.
        nowCamera.transform.SetParent(parent);
    }
    /// <summary>
    /// 切换摄像机
    /// </summary>
    /// <param name="OtherCamera"></param>
    private bool IsChange;
    public void CloseCamera(GameObject OtherCamera)
    {
        // While a switch is running, further calls are ignored until WaitToCloseOtherCamera clears
        // IsChange 3 seconds later.
        if(IsChange)
        {
            return;
        }
        OtherCamera.SetActive(true);
        nowCamera.gameObject.SetActive(false);
        IsChange = true;
        StartCoroutine(WaitToCloseOtherCamera(OtherCamera));
    }
    IEnumerator WaitToCloseOtherCamera(GameObject obj)
    {
        yield return new WaitForSeconds(3);
        IsChange = false;
        obj.SetActive(false);
        Debug.LogError("waittocloseothercamera 执行了");
    }
    public void SetCancelButton(bool SureOrFalse)
    {
        btn_Cancel.gameObject.SetActive(SureOrFalse);
    }
    public bool ComputePosition(Vector3 pos)
    {
        float width = btn_Cancel.transform.GetComponent<RectTransform>().sizeDelta.x;
        float height = btn_Cancel.transform.GetComponent<RectTransform>().sizeDelta.y;
       
        // Accepts points within a full width and height of the button's stored position on each
        // side, a box twice the button's size. For example, CancelPos (100, 50) with size 80 by 40
        // accepts x from 20 to 180 and y from 10 to 90. pos must be in the button's parent space.
        if(pos.x>=CancelPos.x-width&&pos.x<=CancelPos.x+width)
        {
            if (pos.y >= CancelPos.y - height && pos.y <= CancelPos.y + height)
            {
                return true;
            }
            return false;
        }
        return false;
    }
}
