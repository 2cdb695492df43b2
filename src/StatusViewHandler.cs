/*
 * Handles the in-game status view's buttons. Pause stops GameManager and shows the stop page, back
 * hides it and calls StartGame, select requests the Select scene, and cancel clears aim state held
 * in GameManager, CharacterControl and ArrowController.
 */
using EvmelioGame;
using UnityEngine;
using UnityEngine.UI;

public class StatusViewHandler : UIHandler
{
    public UIStatusView View;
    public StatusViewHandler(UIBase component) : base(component)
    {
        View = (UIStatusView)component;
        View.OnClickPause = Pause;
        View.OnClickBack = Back;
        View.OnClickSelect = Select;
        View.OnClickCancel = Cancel;
    }
    private void Pause()
    {
        MonoSingleton<GameManager>.Instance.PauseGame();
        View.StopPage.SetActive(true);
    }

    private void Select()
    {
        MonoSingleton<GameManager>.Instance.LoadScene("Select");
        MonoSingleton<GameManager>.Instance.StartGame();
    }
    private void Back()
    {
        View.StopPage.SetActive(false);
        MonoSingleton<GameManager>.Instance.StartGame();
    }

    private void Cancel()
    {
        // Both GameManager flags are cleared before the character cancels, then the cancel button
        // and the arrow controller's flag are reset to match.
        MonoSingleton<GameManager>.Instance.CanShot = false;
        MonoSingleton<GameManager>.Instance.isDown = false;
        CharacterControl.Instance.OnClickCancel();
        View.btn_Cancel.gameObject.SetActive(false);
        ArrowController.Instance.isCancelButton = false;
    }
}
