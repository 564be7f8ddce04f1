/*
 * Gives the rest of the game one place to reach the panels that the scene builder assigns to its
 * fields, through the static instance set in Awake. Panels open and close together with one shared
 * dim backdrop. Hiding any panel also hides dim, even while another panel is still open.
 * StartGameUI swaps the level chooser for the in-game HUD and resumes play.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the panels the buttons and stages open and close. Sits on the UI root.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public GameObject levelUI;
    public GameObject tuJianUI;
    public GameObject storyUI;
    public GameObject bedUI;
    public GameObject energyAddingUI;
    public GameObject EnergyLackUI;
    public GameObject EnergyUI;
    public GameObject etcUI;
    public GameObject AudioBtns;
    public GameObject menuBtnUI;
    public GameObject UpBtns;
    public GameObject PopIllustratedUI;
    public GameObject GameFailedUI;
    public GameObject gameUI;
    public GameObject toolAndSkillUI;
    public GameObject stepChangeUI;
    public GameObject stepBtn;
    public GameObject fuseBtn;
    public GameObject thunderUI;
    public GameObject SetBoxBtn;
    // The dimming backdrop behind an open panel.
    public GameObject dim;

    void Awake()
    {
        instance = this;
    }

    public void SetActiveUIAndDim(GameObject ui)
    {
        ui.SetActive(true);
        dim.SetActive(true);
    }

    public void SetHideUI(GameObject ui)
    {
        ui.SetActive(false);
        dim.SetActive(false);
    }

    public void BtnChangeWhite(GameObject btn)
    {
        // Undoes BtnChangeGrey: the button turns white and can be pressed again.
        btn.GetComponent<Image>().color = Color.white;
        btn.GetComponent<Button>().interactable = true;
    }

    // A grey level button cannot be pressed.
    public void BtnChangeGrey(GameObject btn)
    {
        btn.GetComponent<Image>().color = Color.gray;
        btn.GetComponent<Button>().interactable = false;
    }

    public void OpenStepUI()
    {
        stepChangeUI.SetActive(true);
    }

    // The last step of every stage opening.
    public void StartGameUI()
    {
        SetHideUI(levelUI);
        gameUI.SetActive(true);
        etcUI.SetActive(true);
        EnergyUI.SetActive(true);
        AudioBtns.SetActive(true);
        UpBtns.SetActive(true);
        MyGameManager.instance.GameResume();
        // Clearing isClick lets the next press through at once, without waiting out the manager's
        // 0.5 s gate.
        MyGameManager.instance.isClick = false;
    }

    public void PassGameHideUI()
    {
        gameUI.SetActive(false);
    }

    public void GetTuJianAndGameFailedHideUI()
    {
        gameUI.SetActive(false);
    }
}
