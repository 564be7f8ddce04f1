using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the saved progress and energy, the flags the buttons and stages share, and starts stages.
/// Sits on the object named MyGameManager, which holds the child Cameras.
/// </summary>
public class MyGameManager : MonoBehaviour
{
    public static MyGameManager instance;
    public GameObject player;
    public GameObject levels;
    public GameObject Audio;
    public GameObject curStepTool;

    public int curLevel;
    public int curStage;
    public int passLevelIndex;
    public int getIllustratedIndex;
    public int openADIndex;

    public bool isClick;
    public bool isBreaking;
    public bool isDirectorSelect;
    public bool isCurtain;
    public bool isReLoad;
    public bool isEnterNextLevel;
    public bool isFailed;

    private int energy;
    private float clickTime;

    void Awake()
    {
        instance = this;
        passLevelIndex = PlayerPrefs.GetInt("PassLevel");
        getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
        // A new save starts with 10 energy.
        energy = PlayerPrefs.GetInt("Energy", 10);
    }

    void Start()
    {
        // The UI is up once every Awake has run.
        SetEnergyNum(energy);
    }

    // Update is called once per frame
    void Update()
    {
        // Resting in bed fills the slider by a tenth a second; a full slider adds one energy, up to 10.
        if (isBreaking)
        {
            Slider slider = UIManager.instance.energyAddingUI.GetComponent<Slider>();
            slider.value += Time.deltaTime / 10;
            if (slider.value >= 1)
            {
                slider.value = 0;
                if (energy < 10)
                {
                    SetEnergyNum(energy + 1);
                }
            }
        }
        // The click gate of ButtonManager: a branch that leaves isClick set blocks clicks for 0.5 s.
        if (isClick)
        {
            clickTime += Time.deltaTime;
            if (clickTime >= 0.5f)
            {
                isClick = false;
            }
        }
        else
        {
            clickTime = 0;
        }
    }

    // Pausing freezes the animators; stage openings still wait in frame time.
    public void GamePause()
    {
        Player.isPause = true;
    }

    public void GameResume()
    {
        Player.isPause = false;
    }

    public void SetEnergyNum(int num)
    {
        energy = num;
        PlayerPrefs.SetInt("Energy", energy);
        UIManager.instance.EnergyUI.transform.GetChild(0).GetComponent<Text>().text = energy.ToString();
    }

    /// <summary>
    /// Level 0 is the menu room. A fresh start (isReLoad) costs one energy; then the level's object
    /// opens the stage through its OpenStageN method.
    /// </summary>
    public void StartGame(int level, int stage)
    {
        if (level == 0)
        {
            SceneManager.LoadScene(1);
            EnterMenu();
            return;
        }
        if (isReLoad)
        {
            if (energy <= 0)
            {
                UIManager.instance.EnergyLackUI.transform.GetChild(1).GetComponent<Text>().text = "体力不足";
                UIManager.instance.EnergyLackUI.transform.GetChild(8).gameObject.SetActive(false);
                UIManager.instance.SetActiveUIAndDim(UIManager.instance.EnergyLackUI);
                isClick = false;
                return;
            }
            SetEnergyNum(energy - 1);
            SceneManager.LoadScene(2);
            // A reloaded scene starts without the failure panel.
            UIManager.instance.GameFailedUI.SetActive(false);
        }
        if (isEnterNextLevel && level > passLevelIndex)
        {
            passLevelIndex = level;
            PlayerPrefs.SetInt("PassLevel", passLevelIndex);
        }
        isFailed = false;
        levels.transform.GetChild(level - 1).gameObject.SendMessage("OpenStage" + stage);
    }

    /// <summary>
    /// The goal is reached: the handbook popup after the stages that give an entry (its
    /// CloseGetTuJianBtn moves on), else the level's next stage, else the next level.
    /// </summary>
    public void Pass()
    {
        if ((curLevel == 1 && (curStage == 1 || curStage == 4)) || (curLevel == 4 && curStage == 3) ||
            ((curLevel == 5 || curLevel == 6) && curStage == 4))
        {
            UIManager.instance.SetActiveUIAndDim(UIManager.instance.PopIllustratedUI);
        }
        else if (curStage < levels.transform.GetChild(curLevel - 1).childCount)
        {
            isCurtain = false;
            isReLoad = false;
            StartGame(curLevel, curStage + 1);
        }
        else
        {
            isReLoad = true;
            isCurtain = true;
            isEnterNextLevel = true;
            StartGame(curLevel + 1, 1);
        }
    }

    // Back to the menu room's plain view.
    public void EnterMenu()
    {
        UIManager.instance.SetHideUI(UIManager.instance.levelUI);
        UIManager.instance.SetHideUI(UIManager.instance.bedUI);
        UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
        UIManager.instance.gameUI.SetActive(false);
        UIManager.instance.GameFailedUI.SetActive(false);
        UIManager.instance.etcUI.SetActive(true);
        UIManager.instance.EnergyUI.SetActive(true);
        UIManager.instance.AudioBtns.SetActive(true);
        UIManager.instance.UpBtns.SetActive(true);
        isBreaking = false;
        GameResume();
        isClick = false;
    }
}
