/*
 * Draws one level-select button from SaveData. The object's name is parsed as a 1-based level
 * number, which indexes LevelMedal. A medal value of 1, 2 or 3 selects the gold, silver or copper
 * sprite. With any medal, the background is red on every third level and blue otherwise. Without a
 * medal, the button is blue for the current level and gray otherwise, and the medal is hidden.
 * Awake caches the first child as the medal, so SetStatus must run after Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class BgItemScript : MonoBehaviour
{
    public Sprite BlueTarget, RedTarget, GrayTarget, GoldSprite, SliverSprite, CopperSprite;
    GameObject Medal;
    private void Awake()
    {
        Medal = transform.GetChild(0).gameObject;
    }
    public void SetStatus()
    {
        // The name must be an integer: int.Parse throws otherwise, and a name of "0" indexes
        // LevelMedal at -1.
        int level = int.Parse(transform.name);
        if (SaveData.Instance.LevelMedal[level - 1] != 0)
        {
            //有奖牌的状态,摆放奖牌,蓝红盘
            if (SaveData.Instance.LevelMedal[level - 1] == 1)
            {
                // A nonzero value other than 1–3 keeps the previous sprite but still shows the
                // medal.
                Medal.GetComponent<Image>().sprite = GoldSprite;
            }
            else if (SaveData.Instance.LevelMedal[level - 1] == 2)
            {
                Medal.GetComponent<Image>().sprite = SliverSprite;
            }
            else if (SaveData.Instance.LevelMedal[level - 1] == 3)
            {
                Medal.GetComponent<Image>().sprite = CopperSprite;
            }
            Medal.SetActive(true);
            // For example, levels 3, 6 and 9 get red and levels 1, 2, 4 and 5 get blue.
            if (level % 3 == 0)
            {
                transform.GetComponent<Image>().sprite = RedTarget;
            }
            else
            {
                transform.GetComponent<Image>().sprite = BlueTarget;
            }
        }
        else
        {
            //没奖牌的状态,摆放灰盘
            if (level == SaveData.Instance.NowLevel)
            {
                transform.GetComponent<Image>().sprite = BlueTarget;
            }
            else
            {
                transform.GetComponent<Image>().sprite = GrayTarget;
            }

            if (Medal.activeSelf)
            {
                Medal.SetActive(false);
            }
        }
    }
}
