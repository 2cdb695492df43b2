/*
 * Forwards the play button's click to OnClickPlay, which must be assigned before the first click.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class UIMainView : UIBase
{
    public GameObject Logo;
    public Button btn_Play;

    public OrderCallback OnClickPlay;
    void Start()
    {
        btn_Play.onClick.AddListener(Play);
    }

    public void Play()
    {
        OnClickPlay();
    }
}
