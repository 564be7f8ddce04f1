/*
 * Routes each UI button click in the game through one handler. Start hooks OnClick onto the Button
 * on the same GameObject, and OnClick picks its behavior from the GameObject's own name or its
 * parent's name. The work goes through the shared singletons MyGameManager.instance and
 * UIManager.instance, which hold the panels, flags and progress this code reads and writes. The
 * flag isClick on MyGameManager gates entry, so a click is ignored while it is true; many branches
 * clear it when done and others leave it set. The name checks run as separate switch and if blocks
 * in fixed order, so one click can match more than one of them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// The same script serves every button and tells them apart only by GameObject name or parent name.
/// Renaming a button in the scene therefore changes or removes what it does, because an unmatched
/// name falls to default cases that do nothing.
/// </summary>
public class ButtonManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Requires a Button component on this same GameObject; GetComponent returns null
        // otherwise, and the AddListener call then throws. The listener is added once, at Start,
        // so OnClick runs for each click for the object's lifetime.
        gameObject.GetComponent<Button>().onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Handles one click. The blocks below are not chained with else, so each one tests the name
    /// again, and a name found in two of them runs both cases in the order they appear. The blocks
    /// that read transform.parent.name need every button using this script to have a parent,
    /// because the name is read without a null check.
    /// </summary>
    private void OnClick()
    {
        // isClick blocks re-entry. It is set at once, and only branches that set it back to false
        // let later clicks through.
        if (!MyGameManager.instance.isClick)
        {
            MyGameManager.instance.isClick = true;
            switch (this.gameObject.name)
            {
                case "StartGameBtn":                   
                    // Builds the level picker from progress. Each child of levelUI child 1 / child
                    // 0 is one level slot, indexed from 0, and passLevelIndex counts the unlocked
                    // ones. Example: with passLevelIndex 2 and five slots, slots 0 and 1 show the
                    // labels 1 and 2 and are whitened, while slots 2 to 4 hide the label, show
                    // their child 1 tinted gray and are greyed.
                    for (int i = 0; i < UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).childCount; i++)                    
                    {
                        if (i < MyGameManager.instance.passLevelIndex)
                        {
                            // In an unlocked slot, child 0 holds the level number text (i + 1) and
                            // child 1 is hidden.
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(true);
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
                            UIManager.instance.BtnChangeWhite(UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject);
                        }
                        else
                        {
                            // In a locked slot, the number is hidden and child 1 is shown, with
                            // its Image tinted gray in addition to BtnChangeGrey.
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(true);                            
                            UIManager.instance.BtnChangeGrey(UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject);
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(1).GetComponent<Image>().color = Color.gray;
                        }
                        // The first slot is forced open after the lock test, so level 1 stays
                        // selectable even when passLevelIndex is 0. This must stay after the
                        // if/else, or the else branch would grey the slot again.
                        if (i == 0)
                        {
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).GetComponent<Text>().text = (i + 1).ToString();
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(true);
                            UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).GetChild(1).gameObject.SetActive(false);
                            UIManager.instance.BtnChangeWhite(UIManager.instance.levelUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject);
                        }
                    }                    
                    // Shows the level panel and hides the surrounding menu elements. CloseLevelUI,
                    // and ReturnMenuBtn in the scene with build index 1, turn the same elements
                    // back on.
                    UIManager.instance.SetActiveUIAndDim(UIManager.instance.levelUI);
                    UIManager.instance.etcUI.SetActive(false);
                    UIManager.instance.EnergyUI.SetActive(false);
                    UIManager.instance.AudioBtns.SetActive(false);
                    UIManager.instance.menuBtnUI.transform.GetChild(0).gameObject.SetActive(false);
                    MyGameManager.instance.isClick = false;
                    break;
                case "OpenTuJianBtn":
                    // Opens tuJianUI in its list state. The children of tuJianUI child 0 act as
                    // one-of-many pages: page 0 goes with the list, and pages 1 onward are matched
                    // to entries by the TuJianBtns block below.
                    UIManager.instance.SetActiveUIAndDim(UIManager.instance.tuJianUI);
                    for (int i = 0; i < UIManager.instance.tuJianUI.transform.GetChild(0).childCount; i++)
                    {
                        if (i == 0)
                        {
                            UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                        }
                        else
                        {
                            UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
                        }
                    }
                    // Child 3 holds two alternatives: child 0 is shown in the list state and child
                    // 1 in the detail state. Child 5 holds the detail contents and is hidden here.
                    UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                    UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    UIManager.instance.tuJianUI.transform.GetChild(5).gameObject.SetActive(false);
                    UIManager.instance.tuJianUI.transform.GetChild(1).gameObject.SetActive(true);                    

                    // getIllustratedIndex is written from the PlayerPrefs key TuJian in the
                    // CloseGetTuJianBtn case. When it is 0, child 1 / child 1 is shown in place of
                    // the entry list at child 1 / child 0.
                    if (MyGameManager.instance.getIllustratedIndex == 0)
                    {
                        UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
                        UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
                    }
                    else
                    {
                        UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
                        UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                        // Decides how many list entries are shown from getIllustratedIndex. Value
                        // 1 uses i < 1 and shows only entry 0. Larger values use i <= index, so 2
                        // shows entries 0, 1 and 2, and 5 shows entries 0 to 5 where those
                        // children exist.
                        for (int i = 0; i < UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).childCount; i++)
                        {
                            if (MyGameManager.instance.getIllustratedIndex == 1)
                            {
                                if (i < MyGameManager.instance.getIllustratedIndex)
                                {
                                    UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject.SetActive(true);
                                }
                                else
                                {
                                    UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject.SetActive(false);
                                }
                            }
                            else
                            {
                                if (i <= MyGameManager.instance.getIllustratedIndex)
                                {
                                    UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject.SetActive(true);
                                }
                                else
                                {
                                    UIManager.instance.tuJianUI.transform.GetChild(1).GetChild(0).GetChild(i).gameObject.SetActive(false);
                                }
                            }
                        }
                    }      
                    
                    UIManager.instance.menuBtnUI.transform.GetChild(1).gameObject.SetActive(false);
                    UIManager.instance.etcUI.SetActive(false);
                    UIManager.instance.EnergyUI.SetActive(false);
                    UIManager.instance.AudioBtns.SetActive(false);
                    MyGameManager.instance.isClick = false;
                    break;
                case "OpenChatBtn":
                    // Opens storyUI and hides the third menu button along with the shared menu
                    // elements; CloseStoryBtn reverses each of these steps.
                    UIManager.instance.SetActiveUIAndDim(UIManager.instance.storyUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(2).gameObject.SetActive(false);
                    UIManager.instance.etcUI.SetActive(false);
                    UIManager.instance.EnergyUI.SetActive(false);
                    UIManager.instance.AudioBtns.SetActive(false);
                    MyGameManager.instance.isClick = false;
                    break;
                case "TakeBreakBtn":
                    // openADIndex records where a later ADwancheng click leads, and value 1 makes
                    // that case call EnterMenu. This case also sets isBreaking, which CloseBedBtn
                    // clears.
                    MyGameManager.instance.openADIndex = 1;
                    UIManager.instance.SetActiveUIAndDim(UIManager.instance.bedUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(3).gameObject.SetActive(false);
                    UIManager.instance.etcUI.SetActive(false);
                    // Resets the energyAddingUI slider to 0 each time the bed panel opens.
                    UIManager.instance.energyAddingUI.GetComponent<Slider>().value = 0;
                    MyGameManager.instance.isBreaking = true;
                    UIManager.instance.EnergyUI.SetActive(false);
                    UIManager.instance.AudioBtns.SetActive(false);
                    MyGameManager.instance.isClick = false;
                    break;
                default:
                    break;
            }

            // Buttons under LevelBtns start the level that matches their position, always at stage
            // 1. For example, sibling index 2 (the third button) calls StartGame(3, 1).
            // openADIndex is set to 1 first, as in TakeBreakBtn.
            if (this.gameObject.transform.parent.name == "LevelBtns") //选择关卡
            {
                MyGameManager.instance.openADIndex = 1;
                MyGameManager.instance.isDirectorSelect = true;
                MyGameManager.instance.isCurtain = true;
                MyGameManager.instance.isReLoad = true;
                MyGameManager.instance.StartGame(this.gameObject.transform.GetSiblingIndex() + 1, 1);
            }

            switch (this.gameObject.name)
            {
                // Closes the level panel and restores the first menu button and the other menu
                // elements that StartGameBtn hid.
                case "CloseLevelUI":
                    UIManager.instance.SetHideUI(UIManager.instance.levelUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(0).gameObject.SetActive(true);
                    UIManager.instance.etcUI.SetActive(true);
                    UIManager.instance.EnergyUI.SetActive(true);
                    UIManager.instance.AudioBtns.SetActive(true);
                    MyGameManager.instance.isClick = false;
                    break;
                default:
                    break;
            }

            // Switches tuJianUI from the list view to the detail view for the entry whose button
            // was clicked.
            if (this.gameObject.transform.parent.name == "TuJianBtns") //选择图鉴
            {
                UIManager.instance.tuJianUI.transform.GetChild(5).gameObject.SetActive(true);
                UIManager.instance.tuJianUI.transform.GetChild(1).gameObject.SetActive(false);
                UIManager.instance.tuJianUI.transform.GetChild(2).gameObject.SetActive(false);
                // Entries under child 5 and pages under tuJianUI child 0 are matched by position
                // with an offset of one, because page 0 goes with the list. For example, the
                // button at sibling index 2 shows child 5 / child 2 and page 3. tuJianUI child 0
                // therefore needs at least one more child than child 5, or GetChild throws.
                for (int i = 0; i < UIManager.instance.tuJianUI.transform.GetChild(5).childCount; i++)
                {
                    if (i == this.gameObject.transform.GetSiblingIndex())
                    {
                        UIManager.instance.tuJianUI.transform.GetChild(5).GetChild(i).gameObject.SetActive(true);
                        UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i+1).gameObject.SetActive(true);
                    }
                    else
                    {
                        UIManager.instance.tuJianUI.transform.GetChild(5).GetChild(i).gameObject.SetActive(false);
                        UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i + 1).gameObject.SetActive(false);
                    }
                }
                // Hides the list page and switches child 3 to its detail-state child;
                // ClosTuJianDetailBtn below undoes each of these steps.
                UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
                UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);
                UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                MyGameManager.instance.isClick = false;
            }

            switch (this.gameObject.name)
            {
                // Returns from the detail view to the list view: only page 0 is shown, child 5 is
                // hidden, children 1 and 2 are shown, and child 3 goes back to its list-state
                // child. The entry visibility set by OpenTuJianBtn is not recomputed here.
                case "ClosTuJianDetailBtn":
                    for (int i = 0; i < UIManager.instance.tuJianUI.transform.GetChild(0).childCount; i++)
                    {
                        if (i == 0)
                        {
                            UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                        }
                        else
                        {
                            UIManager.instance.tuJianUI.transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
                        }
                    }
                    UIManager.instance.tuJianUI.transform.GetChild(5).gameObject.SetActive(false);
                    UIManager.instance.tuJianUI.transform.GetChild(1).gameObject.SetActive(true);
                    UIManager.instance.tuJianUI.transform.GetChild(2).gameObject.SetActive(true);
                    UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(0).gameObject.SetActive(true);
                    UIManager.instance.tuJianUI.transform.GetChild(3).GetChild(1).gameObject.SetActive(false);
                    MyGameManager.instance.isClick = false;
                    break;
                // CloseTuJianBtn, CloseStoryBtn and CloseBedBtn each hide their panel and show
                // again the menu button and shared elements that their opening case hid.
                case "CloseTuJianBtn":
                    UIManager.instance.SetHideUI(UIManager.instance.tuJianUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(1).gameObject.SetActive(true);
                    UIManager.instance.etcUI.SetActive(true);
                    UIManager.instance.EnergyUI.SetActive(true);
                    UIManager.instance.AudioBtns.SetActive(true);
                    MyGameManager.instance.isClick = false;
                    break;
                case "CloseStoryBtn":
                    UIManager.instance.SetHideUI(UIManager.instance.storyUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(2).gameObject.SetActive(true);
                    UIManager.instance.etcUI.SetActive(true);
                    UIManager.instance.EnergyUI.SetActive(true);
                    UIManager.instance.AudioBtns.SetActive(true);
                    MyGameManager.instance.isClick = false;
                    break;
                case "CloseBedBtn":
                    UIManager.instance.SetHideUI(UIManager.instance.bedUI);
                    UIManager.instance.menuBtnUI.transform.GetChild(3).gameObject.SetActive(true);
                    UIManager.instance.etcUI.SetActive(true);
                    UIManager.instance.EnergyUI.SetActive(true);
                    UIManager.instance.AudioBtns.SetActive(true);
                    MyGameManager.instance.isBreaking = false;
                    MyGameManager.instance.isClick = false;
                    break;
                // Only calls ShowRewardAd on the ADManager singleton; no UI or flags change in
                // this case.
                case "ADBtn":
                    ADManager.instance.ShowRewardAd();
                    break;
                // Opens EnergyLackUI as an energy prompt with openADIndex 5, so finishing through
                // ADwancheng resumes play instead of loading a stage. The panel's text is
                // replaced, its child 8 is shown, and the game stays paused until
                // CloseEnergyLackBtn or the value-5 branch of ADwancheng resumes it.
                case "AddEnergyBtn":
                    MyGameManager.instance.openADIndex = 5;
                    UIManager.instance.EnergyLackUI.transform.GetChild(1).GetComponent<Text>().text = "需要补充体力吗？";
                    UIManager.instance.EnergyUI.SetActive(false);
                    UIManager.instance.AudioBtns.SetActive(false);
                    UIManager.instance.etcUI.SetActive(false);
                    MyGameManager.instance.GamePause();
                    UIManager.instance.UpBtns.SetActive(false);
                    UIManager.instance.EnergyLackUI.transform.GetChild(8).gameObject.SetActive(true);
                    UIManager.instance.SetActiveUIAndDim(UIManager.instance.EnergyLackUI);
                    MyGameManager.instance.isClick = false;
                    break;
                // Undoes AddEnergyBtn step for step, in the same order of UI changes followed by
                // resume.
                case "CloseEnergyLackBtn":
                    UIManager.instance.EnergyUI.SetActive(true);
                    UIManager.instance.AudioBtns.SetActive(true);
                    UIManager.instance.etcUI.SetActive(true);
                    MyGameManager.instance.GameResume();
                    UIManager.instance.UpBtns.SetActive(true);
                    UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
                    MyGameManager.instance.isClick = false;
                    break;
                // Passes 10 to SetEnergyNum, then acts on openADIndex as set by the button that
                // led here. Value 1 comes from TakeBreakBtn or a LevelBtns click, 2 from AgainBtn,
                // 3 from FailedAgainBtn and 5 from AddEnergyBtn; no case in this method assigns 4.
                // The tests are separate ifs, each evaluated after the one before has run.
                case "ADwancheng":

                    MyGameManager.instance.SetEnergyNum(10);
                    if (MyGameManager.instance.openADIndex == 1)
                    {
                        MyGameManager.instance.EnterMenu();
                    }
                    // Values 2 and 3 run the same steps. They hide EnergyLackUI, set the reload
                    // flags, restart the current level and stage, and then clear curLands on the
                    // PlayDownTrigger of player child 2, as AgainBtn and FailedAgainBtn do.
                    if (MyGameManager.instance.openADIndex == 2)
                    {
                        UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
                        MyGameManager.instance.isDirectorSelect = true;
                        MyGameManager.instance.isCurtain = true;
                        MyGameManager.instance.isReLoad = true;
                        MyGameManager.instance.StartGame(MyGameManager.instance.curLevel, MyGameManager.instance.curStage);
                        MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                    }
                    if (MyGameManager.instance.openADIndex == 3)
                    {
                        UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
                        MyGameManager.instance.isDirectorSelect = true;
                        MyGameManager.instance.isCurtain = true;
                        MyGameManager.instance.isReLoad = true;
                        MyGameManager.instance.StartGame(MyGameManager.instance.curLevel, MyGameManager.instance.curStage);
                        MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                    }
                    // Value 4 hides the prompt and the etc and pass-game UI, clears
                    // isEnterNextLevel and isDirectorSelect, pauses, and then calls Pass.
                    if (MyGameManager.instance.openADIndex == 4)
                    {
                        UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
                        UIManager.instance.etcUI.SetActive(false);
                        UIManager.instance.PassGameHideUI();
                        MyGameManager.instance.isEnterNextLevel = false;
                        MyGameManager.instance.isDirectorSelect = false;
                        MyGameManager.instance.GamePause();
                        MyGameManager.instance.Pass();
                    }
                    // Value 5 repeats the CloseEnergyLackBtn steps, resuming the game that
                    // AddEnergyBtn paused.
                    if (MyGameManager.instance.openADIndex == 5)
                    {
                        UIManager.instance.EnergyUI.SetActive(true);
                        UIManager.instance.AudioBtns.SetActive(true);
                        UIManager.instance.etcUI.SetActive(true);
                        MyGameManager.instance.GameResume();
                        UIManager.instance.UpBtns.SetActive(true);
                        UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);
                        MyGameManager.instance.isClick = false;
                    }
                    
                    break;
                // Chooses between two box actions by isHasBox. With a box it plays StartBGM(5) and
                // releases the box skill; without one it plays StartBGM(6) and takes the box tool.
                case "SetBoxBtn":
                    if (MyGameManager.instance.player.GetComponent<Player>().isHasBox)
                    {
                        MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(5);
                        MyGameManager.instance.player.GetComponent<Player>().ReleaseBoxSkill();                        
                    }
                    else
                    {
                        MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(6);
                        MyGameManager.instance.player.GetComponent<Player>().GetBoxTool();                        
                    }
                    break;
                case "SeparationBtn":
                    // SeparationBtn and FuseBtn both call StartBGM(4) before their skill.
                    MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(4);
                    MyGameManager.instance.player.GetComponent<Player>().ReleaseSeparationSkill();
                    break;
                case "FuseBtn":
                    MyGameManager.instance.Audio.GetComponent<AudioManager>().StartBGM(4);
                    MyGameManager.instance.player.GetComponent<Player>().ReleaseFuseSkill();
                    break;
                case "CloseGetTuJianBtn":
                    // After the collection popup closes, curLevel and curStage pick the next stage
                    // to load and the TuJian count to save. (1,1) loads (1,2) with curtain and
                    // reload off and saves 1; (1,4) loads (2,1) and saves 2; (4,3) loads (5,1) and
                    // saves 3; (5,4) loads (6,1) and saves 4; (6,4) loads (7,1) and saves 5. Any
                    // other pair only hides the popup.
                    UIManager.instance.SetHideUI(UIManager.instance.PopIllustratedUI);
                    switch (MyGameManager.instance.curLevel)
                    {
                        case 1:
                            switch (MyGameManager.instance.curStage)
                            {
                                case 1:
                                    MyGameManager.instance.isCurtain = false;
                                    MyGameManager.instance.isReLoad = false;
                                    MyGameManager.instance.StartGame(1, 2);
                                    PlayerPrefs.SetInt("TuJian", 1);
                                    // Reads the value back from PlayerPrefs so getIllustratedIndex
                                    // matches what was just saved; OpenTuJianBtn uses that field
                                    // to decide how many entries to show.
                                    MyGameManager.instance.getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
                                    break;
                                case 4:
                                    MyGameManager.instance.isReLoad = true;
                                    MyGameManager.instance.isCurtain = true;
                                    MyGameManager.instance.isEnterNextLevel = true;
                                    MyGameManager.instance.StartGame(2, 1);      
                                    PlayerPrefs.SetInt("TuJian", 2);
                                    MyGameManager.instance.getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
                                    break;
                            }                            
                            break;
                        case 4:
                            if (MyGameManager.instance.curStage == 3)
                            {
                                MyGameManager.instance.isReLoad = true;
                                MyGameManager.instance.isCurtain = true;
                                MyGameManager.instance.isEnterNextLevel = true;
                                MyGameManager.instance.StartGame(5, 1);                                
                                PlayerPrefs.SetInt("TuJian", 3);
                                MyGameManager.instance.getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
                            }
                            break;

                        case 5:
                            if (MyGameManager.instance.curStage == 4)
                            {
                                MyGameManager.instance.isReLoad = true;
                                MyGameManager.instance.isCurtain = true;
                                MyGameManager.instance.isEnterNextLevel = true;
                                MyGameManager.instance.StartGame(6, 1);                                
                                PlayerPrefs.SetInt("TuJian", 4);
                                MyGameManager.instance.getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
                            }
                            break;
                        case 6:
                            if (MyGameManager.instance.curStage == 4)
                            {
                                MyGameManager.instance.isReLoad = true;
                                MyGameManager.instance.isCurtain = true;
                                MyGameManager.instance.isEnterNextLevel = true;
                                MyGameManager.instance.StartGame(7, 1);                                
                                PlayerPrefs.SetInt("TuJian", 5);
                                MyGameManager.instance.getIllustratedIndex = PlayerPrefs.GetInt("TuJian");
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // AgainBtn and FailedAgainBtn both reload the current level and stage. They differ
                // in the openADIndex left for ADwancheng (2 or 3), and AgainBtn also pauses first
                // and hides GameFailedUI.
                case "AgainBtn":
                    MyGameManager.instance.GamePause();
                    UIManager.instance.GameFailedUI.SetActive(false);
                    MyGameManager.instance.openADIndex = 2;
                    MyGameManager.instance.isDirectorSelect = true;
                    MyGameManager.instance.isCurtain = true;
                    MyGameManager.instance.isReLoad = true;
                    MyGameManager.instance.StartGame(MyGameManager.instance.curLevel, MyGameManager.instance.curStage);
                    // Clears curLands on the PlayDownTrigger found at player child 2 after the
                    // restart call; this needs the player to have at least three children.
                    MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                    break;
                case "FailedAgainBtn":                    
                    MyGameManager.instance.openADIndex = 3;
                    MyGameManager.instance.isDirectorSelect = true;
                    MyGameManager.instance.isCurtain = true;
                    MyGameManager.instance.isReLoad = true;
                    MyGameManager.instance.StartGame(MyGameManager.instance.curLevel, MyGameManager.instance.curStage);
                    MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                    break;
                default:
                    break;
            }
            // Any button under a parent named AudioBtn toggles silence through the AudioManager on
            // MyGameManager.instance.Audio.
            if (this.gameObject.transform.parent.name == "AudioBtn")
            {
                MyGameManager.instance.Audio.GetComponent<AudioManager>().ChangeSilence();
                MyGameManager.instance.isClick = false;
            }

            switch (this.gameObject.transform.name)
            {
                case "ReturnMenuBtn":
                    // In the scene with build index 1, the button closes EnergyLackUI and levelUI
                    // and restores the menu elements. In any other scene it pauses and calls
                    // StartGame(0, 1) with curtain and reload set.
                    if (SceneManager.GetActiveScene().buildIndex == 1)
                    {
                        UIManager.instance.EnergyLackUI.SetActive(false);
                        UIManager.instance.SetHideUI(UIManager.instance.levelUI);
                        UIManager.instance.menuBtnUI.transform.GetChild(0).gameObject.SetActive(true);
                        UIManager.instance.etcUI.SetActive(true);
                        UIManager.instance.EnergyUI.SetActive(true);
                        UIManager.instance.AudioBtns.SetActive(true);
                        MyGameManager.instance.isClick = false;
                    }
                    else {
                        MyGameManager.instance.GamePause();
                        MyGameManager.instance.isCurtain = true;
                        MyGameManager.instance.isReLoad = true;
                        MyGameManager.instance.StartGame(0, 1);
                        MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                    }
                    break;
                // The same click has already run the earlier CloseEnergyLackBtn case, so
                // EnergyLackUI gets SetHideUI a second time here.
                case "CloseEnergyLackBtn":
                    UIManager.instance.SetHideUI(UIManager.instance.EnergyLackUI);                    
                    break;                
                default:
                    break;
            }

            switch (this.gameObject.name)
            {
                // In-game skill buttons call the matching Player method directly. BoxBtn releases
                // the box skill without the isHasBox check and the sound that SetBoxBtn uses.
                case "IceBtn":
                    MyGameManager.instance.player.GetComponent<Player>().ReleaseIceSkill();                    
                    break;
                case "ThunderBtn":
                    MyGameManager.instance.player.GetComponent<Player>().ReleaseThunderSkill();
                    break;
                case "BoxBtn":
                    MyGameManager.instance.player.GetComponent<Player>().ReleaseBoxSkill();
                    break;
                case "StepBtn":
                    // Opens the step-change panel, hides gameUI and pauses; the CloseBtn under
                    // StepChangePanel reverses all three steps.
                    UIManager.instance.OpenStepUI();
                    UIManager.instance.gameUI.SetActive(false);
                    MyGameManager.instance.GamePause();
                    break;
                default:
                    break;
            }
            // Buttons under StepChangePanel edit the StepTool on curStepTool. CloseBtn returns
            // from OnClick at once, skipping ChangeDir and every later block. Every other name,
            // including names that match no case, falls through to ChangeDir.
            if (this.gameObject.transform.parent.name == "StepChangePanel")
            {
                switch (this.gameObject.name)
                {
                    case "CloseBtn":
                        UIManager.instance.stepChangeUI.SetActive(false);
                        UIManager.instance.gameUI.SetActive(true);                        
                        MyGameManager.instance.GameResume();
                        return;
                    case "F":
                        // Each letter button flips one rise flag on the StepTool, so two clicks
                        // restore the old value; ChangeDir below then acts on the flags.
                        if (MyGameManager.instance.curStepTool.GetComponent<StepTool>().isFRise)
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isFRise = false;                            
                        }
                        else
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isFRise = true;
                        }
                        break;
                    case "B":
                        if (MyGameManager.instance.curStepTool.GetComponent<StepTool>().isBRise)
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isBRise = false;                            
                        }
                        else
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isBRise = true;
                        }
                        break;
                    case "L":
                        if (MyGameManager.instance.curStepTool.GetComponent<StepTool>().isLRise)
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isLRise = false;
                        }
                        else
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isLRise = true;
                        }
                        break;
                    case "R":
                        if (MyGameManager.instance.curStepTool.GetComponent<StepTool>().isRRise)
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isRRise = false;
                        }
                        else
                        {
                            MyGameManager.instance.curStepTool.GetComponent<StepTool>().isRRise = true;
                        }
                        break;
                    default:
                        break;
                }
                MyGameManager.instance.curStepTool.GetComponent<StepTool>().ChangeDir();
            }

            // Buttons under Test jump straight to a level and stage read from their name.
            // Characters 0 and 2 are parsed as single digits, so a button named 3-2 calls
            // StartGame(3, 2). Names shorter than three characters throw from Substring,
            // non-digits throw from int.Parse, and a level above 9 cannot be written this way.
            if(this.gameObject.transform.parent.name == "Test")
            {
                MyGameManager.instance.isDirectorSelect = true;
                MyGameManager.instance.isReLoad = true;
                MyGameManager.instance.isCurtain = true;
                // Here curLands is cleared before StartGame rather than after it.
                MyGameManager.instance.player.transform.GetChild(2).GetComponent<PlayDownTrigger>().curLands.Clear();
                MyGameManager.instance.StartGame(int.Parse(gameObject.name.Substring(0, 1)), int.Parse(gameObject.name.Substring(2, 1)));                
            }

            switch (this.gameObject.name)
            {
                case "DeleteBtn":                    
                    // DeleteAll erases every PlayerPrefs key, including TuJian. Values already
                    // loaded into MyGameManager, such as getIllustratedIndex, are not changed in
                    // this case.
                    PlayerPrefs.DeleteAll();
                    break;
                case "AllTuJianBtn":
                    // Saves TuJian as 6; getIllustratedIndex is not updated in this case.
                    PlayerPrefs.SetInt("TuJian", 6);
                    break;
                default:
                    break;
            }

            // Buttons under EnergyBtn pass their own sibling index to SetEnergyNum, so the first
            // child passes 0 and the fourth passes 3.
            if(this.gameObject.transform.parent.name == "EnergyBtn")
            {
                MyGameManager.instance.SetEnergyNum(this.transform.GetSiblingIndex());
                MyGameManager.instance.isClick = false;
            }
        }
        
    }
}
