using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays one hint: the panel is placed at y = 576 with alpha 0. Over 0.2 seconds it fades in while
/// x slides to 0. It holds for 0.8 seconds, then fades out while sliding to -exitpos.x over 0.2
/// seconds. Finally it returns itself to UIHintMananger.
/// </summary>
public class UIHintMove : MonoBehaviour {
    public Text showText;
    private float time;
    public CanvasGroup CanvasGroup;
    public void SetDataStartMove(string text ,Vector3 exitpos) {
        transform.localScale = Vector3.one;
        var pos = transform.localPosition;
        pos.y = 576;
        transform.localPosition = pos;
        CanvasGroup.alpha = 0;
        // Copying the current y, which is 576, into exitpos keeps the exit slide horizontal.
        exitpos.y = transform.localPosition.y;
        showText.text = text;
        DOTween.To(
            () => CanvasGroup.alpha,
            x =>CanvasGroup.alpha = x,
            1, 0.2f
            );
        DOTween.To(
            () => transform.localPosition,
            x => transform.localPosition = x,
            new Vector3(0, transform.localPosition.y, 0), 0.2f
            ).OnComplete(()=> {
                // This tween on time only waits 0.8 seconds before the exit animations begin.
                DOTween.To(
            () => time,
            x => time = x,
            1, 0.8f
            ).OnComplete(()=> {
                //alpha动画
                DOTween.To(
                    () => CanvasGroup.alpha,
                    x => CanvasGroup.alpha = x,
                    0, 0.2f
                    );
                    //位置动画
                    DOTween.To(
                    () => transform.localPosition,
                    x => transform.localPosition = x,
                    new Vector3(-exitpos.x, exitpos.y, 0), 0.2f
                    ).OnComplete(() =>
                    {
                        // Resetting time lets the next hold tween run from 0 to 1 again over 0.8
                        // seconds.
                        time = 0;
                        UIHintMananger._instance.ResourceRecycle(this.gameObject);
                    });
            });      
            });
       


    }
}
