using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives two UI anchors and a red dot through a small state machine, advanced one step per
/// BehaviorManagement call. Awake starts it at One; that first call only lays out the anchors. A
/// call with true then slides them together and pops in the dot. A later call with false kills the
/// listed tweens and resets the layout back to One. End does nothing.
/// </summary>
public class RedDotMananger : MonoBehaviour {
    public static RedDotMananger _instance;
    public GameObject canvas;
    public GameObject Targte1;
    public GameObject Targte2;
    public GameObject redDot;

    State state;
    List<Tween> tweens;
    private float DoTime;

    private void Awake() {
        _instance = this;
        state = State.One;
    }
    /// <summary>
    /// The parameter is not read. The anchors are placed symmetrically at ±(Targte1 width + 0.1); a
    /// width of 2 gives -2.1 and 2.1.
    /// </summary>
    public void InitializeState(bool trueOrfalse) {//初始化开关状态
        redDot.transform.localPosition = Vector3.zero;
        Targte1.transform.localPosition = Vector3.zero;
        Targte2.transform.localPosition = Vector3.zero;
        float a = Targte1.GetComponent<RectTransform>().sizeDelta.x + 0.1f;
        Targte1.transform.localPosition = new Vector3(-a, 0, 0);
        Targte2.transform.localPosition = new Vector3(a, 0, 0);
        redDot.SetActive(false);
    }
    /// <summary>
    /// Two 1.5-second slides move the anchors to x = ±0.15, keeping y and z. A third tween on
    /// DoTime only waits one second, then calls SetDotState, so the dot appears before the slides
    /// finish.
    /// </summary>
    public void SetRedDot() {//开始红点动画
        if (tweens == null)
            tweens = new List<Tween>();
        //镜子合并
        Vector3 vec = Targte1.transform.localPosition;
        tweens.Add(
            DOTween.To(
                () => Targte1.transform.localPosition,
                x => Targte1.transform.localPosition = x,
                new Vector3(-0.15f, vec.y, vec.z), 1.5f)
            );
        vec = Targte2.transform.localPosition;
        tweens.Add(
                DOTween.To(
                    () => Targte2.transform.localPosition,
                    x => Targte2.transform.localPosition = x,
                    new Vector3(0.15f, vec.y, vec.z), 1.5f)
                );
        // DoTime keeps its value of 1 after the first run, but a tween from 1 to 1 still lasts one
        // second.
        tweens.Add(DOTween.To(
            () => DoTime,
            x => DoTime = x,
            1, 1
            ).OnComplete(SetDotState));

    
    }

    public void SetDotState() {
        // Acts only when the dot is hidden, so repeated calls do not restart the pop.
        bool IsOpen = !redDot.activeInHierarchy;
        if (IsOpen) {
            redDot.SetActive(IsOpen);
            redDot.GetComponent<Image>().DOFade(1,0.1f);
            // The scale jumps to 3.5 over 0.1 seconds, then, after a 0.1-second delay, settles to
            // 0.5 over 0.5 seconds.
            redDot.transform.DOScale(new Vector3(3.5f, 3.5f, 3.5f), 0.1f);
            redDot.transform.DOScale(new Vector3(0.5f,0.5f,0.5f),0.5f).SetDelay(0.1f);
            SetAnchorColor(true);
        }    
    }
    public void SetAnchorColor(bool IsCut) {
        // True turns both anchors red over 0.5 seconds; false turns them white over 0.2 seconds.
        Color
          AnchorColor=IsCut?Color.red: Color.white;
        float
            Timer = IsCut ? 0.5f : 0.2f;
        Targte2.GetComponent<Image>().DOColor(AnchorColor, Timer);
        Targte1.GetComponent<Image>().DOColor(AnchorColor, Timer);
    }
    /// <summary>
    /// Kills the listed slide and delay tweens, turns the anchors white and resets the layout. The
    /// dot's fade and scale tweens are not in the list.
    /// </summary>
    public void ClearData() {
        if (tweens != null&&tweens.Count>0) {
            foreach (var tween in tweens) {
                tween.Kill(); 
            }
        }
        SetAnchorColor(false);
        tweens.Clear();
       
        tweens = null;
        InitializeState(false);
    }
    /// <summary>
    /// Each call makes at most one transition, so opening from a fresh start needs one call to lay
    /// out and a second call with true.
    /// </summary>
    public void BehaviorManagement(bool IsOpen) {
        switch (state) {
            case State.One:
                InitializeState(true);
                state = State.initialize;
                break;
            case State.initialize:
                if (IsOpen) {
                    SetRedDot();
                    state = State.UpdateShow;
                }             
                break;
            case State.UpdateShow:
             if (!IsOpen) {
                    ClearData();
                    state = State.One;
                }
                break;
            case State.End:
                break;

        }
    }
    public enum State {
        initialize, UpdateShow, End,One
    }
}
