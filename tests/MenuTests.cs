/*
 * Covers the menu room and the shared panels with the same Play helpers. The player walks into
 * marker zones that show menu buttons, and those buttons open the level picker, handbook, story,
 * bed, energy panel and sound toggle. Each fact begins from NewGame with 10 energy and nothing
 * saved, unless a debug button such as Energy0, Energy3 or AllTuJianBtn changes that. Some clicks
 * are followed by a half-second window in which further clicks do nothing, so several facts wait
 * 0.5 s between clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The jobs of the menu room (scene 1) and the panels every scene shares.</summary>
public class MenuTests
{
    public MenuTests() => NewGame();

    [Fact]
    public void HoldingTheStickTurnsThePlayerAndReleasingEasesTheBlend()
    {
        // Two frames of stick left turn the player to -x and push Blend past 0.9; the bare stick
        // command releases the stick.
        Run("stick -1 0", "stick -1 0");
        Assert.Equal(Vector3.left, Get("Player").transform.forward);
        float held = Get<Animator>("Player").GetFloat("Blend");
        Assert.True(held > 0.9f);
        Run("stick", "wait 0.1");
        // 0.1 s after release, Blend is above 0.01 but at most 70% of the held value, so it eases
        // toward 0 rather than snapping.
        Assert.InRange(Get<Animator>("Player").GetFloat("Blend"), 0.01f, held * 0.7f);
    }

    [Fact]
    public void EachMarkerShowsItsButtonAndOutlineWhileThePlayerStandsInIt()
    {
        // Marker order matches the child order of menuBtnUI: Door 0, Bookrock 1, Desk 2, Bed 3.
        string[] markers = { "Door", "Bookrock", "Desk", "Bed" };
        for (int i = 0; i < markers.Length; i++)
        {
            // Only the Player collider counts; PlayerBody entering leaves the button hidden.
            Run("enter " + markers[i] + "_Point PlayerBody");
            Assert.False(UI.menuBtnUI.transform.GetChild(i).gameObject.activeSelf);
            Run("enter " + markers[i] + "_Point Player");
            Assert.True(UI.menuBtnUI.transform.GetChild(i).gameObject.activeSelf);
            // The outline float Bian is 0.02 while the player is inside and 0 after leaving.
            Assert.Equal(0.02f, Get<MeshRenderer>(markers[i]).materials[0].GetFloat("Bian"));
            Run("exit " + markers[i] + "_Point Player");
            Assert.False(UI.menuBtnUI.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(0, Get<MeshRenderer>(markers[i]).materials[0].GetFloat("Bian"));
        }
        // Door_Point faces the main camera: its forward equals the unit vector from it to the
        // camera.
        Transform door = Get("Door_Point").transform;
        Vector3 toCamera = Get("Main Camera").transform.position - door.position;
        Assert.Equal(toCamera * (1 / toCamera.magnitude), door.forward);
    }

    [Fact]
    public void TheLevelPickerUnlocksTheLevelsBelowTheSavedProgress()
    {
        // With passLevelIndex 3, buttons 1 to 3 are pressable, white and numbered, and buttons 4
        // to 7 are gray and show a lock.
        Game.passLevelIndex = 3;
        Run("enter Door_Point Player", "click StartGameBtn");
        Assert.True(Active("levelUI") && Active("dim"));
        Assert.False(Active("StartGameBtn") || Active("etcUI") || Active("EnergyUI") || Active("AudioBtn"));
        for (int i = 1; i <= 7; i++)
        {
            Assert.Equal(i <= 3, Get<Button>("LevelBtn" + i).interactable);
            Assert.Equal(i <= 3 ? Color.white : Color.gray, Get<Image>("LevelBtn" + i).color);
            Assert.Equal(i <= 3, Active("LevelBtn" + i + "/Num"));
            Assert.Equal(i > 3, Active("LevelBtn" + i + "/Lock"));
        }
        Assert.Equal("3", Text("LevelBtn3/Num"));
        // A locked button only logs "cannot be pressed" and starts nothing.
        Assert.Contains("cannot be pressed", Output("click LevelBtn4"));
        Assert.False(Active("Stage4-1"));
        Run("click CloseLevelUI");
        Assert.False(Active("levelUI") || Active("dim"));
        Assert.True(Active("StartGameBtn") && Active("etcUI") && Active("EnergyUI") && Active("AudioBtn"));
    }

    [Fact]
    public void TheFirstLevelIsAlwaysOpenAndReturnMenuBtnClosesThePicker()
    {
        // With no saved progress, level 1 is still open and level 2 is locked.
        Run("enter Door_Point Player", "click StartGameBtn");
        Assert.True(Get<Button>("LevelBtn1").interactable);
        Assert.Equal("1", Text("LevelBtn1/Num"));
        Assert.False(Get<Button>("LevelBtn2").interactable);
        Run("click ReturnMenuBtn");
        Assert.False(Active("levelUI"));
        Assert.True(Active("StartGameBtn") && Active("EnergyUI"));
    }

    [Fact]
    public void ALevelButtonStartsItsFirstStageForOneEnergy()
    {
        // Starting costs one energy, taking 10 to 9, and loads scene build index 2 at stage 1-1.
        Run("enter Door_Point Player", "click StartGameBtn", "click LevelBtn1");
        Assert.True(Active("Stage1-1") && Active("gameUI"));
        Assert.False(Active("levelUI"));
        Assert.Equal((1, 1), (Game.curLevel, Game.curStage));
        Assert.Equal(2, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("9", Text("EnergyNum"));
    }

    [Fact]
    public void WithNoEnergyTheEnergyPanelOpensAndNothingStarts()
    {
        // With energy 0 the level button opens the lack panel with its lack message and without
        // its close button. It starts nothing and leaves Energy saved as 0.
        Run("click Energy0", "enter Door_Point Player", "click StartGameBtn", "click LevelBtn1");
        Assert.True(Active("EnergyLackUI"));
        Assert.Equal("体力不足", Text("Message"));
        Assert.False(Active("CloseEnergyLackBtn") || Active("Stage1-1") || Game.isClick);
        Assert.Equal(0, PlayerPrefs.GetInt("Energy"));
    }

    [Fact]
    public void TheHandbookShowsTheEmptyStateWithNoEntries()
    {
        // An empty handbook shows Empty and hides the entry buttons.
        Run("enter Bookrock_Point Player", "click OpenTuJianBtn");
        Assert.True(Active("tuJianUI") && Active("Empty") && Active("Overview"));
        Assert.False(Active("TuJianBtns") || Active("OpenTuJianBtn") || Active("etcUI"));
        Run("click CloseTuJianBtn");
        Assert.False(Active("tuJianUI"));
        Assert.True(Active("OpenTuJianBtn") && Active("etcUI"));
    }

    [Fact]
    public void TheHandbookListsItsEntriesAndOpensTheirPages()
    {
        Run("enter Bookrock_Point Player");
        // getIllustratedIndex 1 shows one entry and 3 shows four; entries above that count stay
        // hidden.
        foreach ((int index, int shown) in new[] { (1, 1), (3, 4) })
        {
            Game.getIllustratedIndex = index;
            Run("click OpenTuJianBtn");
            Assert.False(Active("Empty"));
            for (int i = 1; i <= 6; i++)
                Assert.Equal(i <= shown, Active("Entry" + i));
            Run("click CloseTuJianBtn");
        }
        // An entry opens its own detail and page and hides the overview, list and close button.
        // The detail's close button restores them.
        Run("click OpenTuJianBtn", "click Entry2");
        Assert.True(Active("Detail2") && Active("Page2") && Active("DetailTitle"));
        Assert.False(Active("Detail1") || Active("Page1") || Active("Overview") || Active("List") || Active("CloseTuJianBtn"));
        Run("click ClosTuJianDetailBtn");
        Assert.True(Active("Overview") && Active("List") && Active("CloseTuJianBtn") && Active("OverviewTitle"));
        Assert.False(Active("Page2") || Active("Details") || Active("DetailTitle"));
    }

    [Fact]
    public void TheStoryOpensAtTheDeskAndCloses()
    {
        Run("enter Desk_Point Player", "click OpenChatBtn");
        Assert.True(Active("storyUI"));
        Assert.False(Active("OpenChatBtn"));
        Run("click CloseStoryBtn");
        Assert.False(Active("storyUI"));
        Assert.True(Active("OpenChatBtn"));
    }

    [Fact]
    public void RestingInBedFillsTheSliderAndAddsEnergyUpToTen()
    {
        // From energy 3, the slider is near 0 at the start, about half full at 5 s and full by
        // 10.1 s, which adds one energy to make 4. After closing, another 10.1 s adds nothing, and
        // at 10 a full rest still shows 10.
        Run("click Energy3", "enter Bed_Point Player", "click TakeBreakBtn");
        Assert.True(Active("bedUI"));
        Assert.InRange(Get<Slider>("energyAddingUI").value, 0, 0.01f);
        Run("wait 5");
        Assert.InRange(Get<Slider>("energyAddingUI").value, 0.45f, 0.55f);
        Run("wait 5.1");
        Assert.Equal("4", Text("EnergyNum"));
        Run("click CloseBedBtn", "wait 10.1");
        Assert.False(Active("bedUI") || Game.isBreaking);
        Assert.Equal("4", Text("EnergyNum"));
        Game.SetEnergyNum(10);
        Run("click TakeBreakBtn", "wait 10.1");
        Assert.Equal("10", Text("EnergyNum"));
    }

    [Fact]
    public void TheEnergyPanelPausesUntilItIsClosed()
    {
        // Opened by AddEnergyBtn, the panel has its close button and its other message. It pauses
        // play and hides the energy display and top buttons until closed.
        Run("click AddEnergyBtn");
        Assert.True(Active("EnergyLackUI") && Active("CloseEnergyLackBtn") && Player.isPause);
        Assert.Equal("需要补充体力吗？", Text("Message"));
        Assert.False(Active("EnergyUI") || Active("UpBtns"));
        Run("click CloseEnergyLackBtn");
        Assert.False(Active("EnergyLackUI") || Player.isPause);
        Assert.True(Active("EnergyUI") && Active("UpBtns") && Active("etcUI"));
    }

    [Fact]
    public void AWatchedAdFromTheEnergyPanelGivesTenEnergyAndResumes()
    {
        // The ad sets energy to 10 from 3, closes the panel and unpauses.
        Run("click Energy3", "click AddEnergyBtn", "click ADBtn");
        Assert.Equal("10", Text("EnergyNum"));
        Assert.False(Active("EnergyLackUI") || Player.isPause || Game.isClick);
        Assert.True(Active("EnergyUI"));
    }

    [Fact]
    public void AWatchedAdFollowsUpByWhereItWasOpened()
    {
        // 1: from the bed, back to the menu's plain view.
        Run("enter Bed_Point Player", "click TakeBreakBtn", "click ADBtn");
        Assert.False(Active("bedUI") || Game.isBreaking);
        Assert.True(Active("etcUI") && Active("EnergyUI"));
        // 2 and 3: a retry without energy, then the ad restarts the stage.
        foreach (string retry in new[] { "AgainBtn", "FailedAgainBtn" })
        {
            Run("click 1-2", "click Energy0");
            // The failed panel is switched on by hand so that FailedAgainBtn can be clicked. A
            // retry with no energy opens the lack panel.
            UI.GameFailedUI.SetActive(true);
            Run("wait 0.02", "click " + retry);
            Assert.True(Active("EnergyLackUI"));
            // After the ad the stage restarts: the 10 from the ad minus one for the restart leaves
            // 9.
            Run("click ADBtn");
            Assert.False(Active("EnergyLackUI"));
            Assert.True(Active("gameUI") && Active("Stage1-2"));
            Assert.Equal("9", Text("EnergyNum"));
        }
        // 4: the goal of a level's last stage without energy, then the ad passes it.
        Run("click 2-3", "click Energy0", "enter Goal2-3 PlayerBody");
        Assert.True(Active("EnergyLackUI"));
        // The ad passes 2-3 into 3-1 and leaves 9 energy.
        Run("click ADBtn");
        Assert.True(Active("Stage3-1"));
        Assert.Equal("9", Text("EnergyNum"));
    }

    [Fact]
    public void TheSoundButtonMutesAndUnmutes()
    {
        Run("click MuteBtn");
        Assert.True(Get<AudioSource>("Audio").mute);
        Run("click MuteBtn");
        Assert.False(Get<AudioSource>("Audio").mute);
    }

    [Fact]
    public void TheDebugPanelStartsStagesAndSetsTheSaves()
    {
        // The debug stage buttons start any stage directly, and Energy2 sets the count to 2.
        Run("click 3-2");
        Assert.True(Active("Stage3-2") && Active("gameUI"));
        Assert.Equal((3, 2), (Game.curLevel, Game.curStage));
        Run("click Energy2");
        Assert.Equal("2", Text("EnergyNum"));
        // AllTuJianBtn saves all 6 entries. DeleteBtn removes the TuJian and Energy keys, so
        // GetInt falls back to the given -1.
        Run("click AllTuJianBtn", "wait 0.5");
        Assert.Equal(6, PlayerPrefs.GetInt("TuJian"));
        Run("click DeleteBtn");
        Assert.Equal(-1, PlayerPrefs.GetInt("TuJian", -1));
        Assert.Equal(-1, PlayerPrefs.GetInt("Energy", -1));
    }

    [Fact]
    public void AClickThatLeavesTheGateSetBlocksClicksForHalfASecond()
    {
        // The MuteBtn click right after AllTuJianBtn is ignored, so the sound stays on; after 0.5
        // s the same click mutes.
        Run("click AllTuJianBtn", "click MuteBtn");
        Assert.False(Get<AudioSource>("Audio").mute);
        Run("wait 0.5", "click MuteBtn");
        Assert.True(Get<AudioSource>("Audio").mute);
    }
}
