/*
 * Drives the board scene through the static helpers of Play: Run feeds command strings such as
 * click, enter, stay, exit, wait, put, stick and bump, while Get, Active, Text, Clip and Output
 * read back objects, visibility, label text, the last sound clip and captured log output. Each
 * fact starts from a fresh game, clicks a stage by its level-stage name, and then checks
 * positions, visibility and the static flags on Game and Player. Waits are in seconds of game
 * time, so asserts placed between waits pin down timings. Get throws ArgumentException once an
 * object is gone, and several facts use that to check destruction.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The jobs of the board (scene 2). Stage 1-2 is the maze with Enemy1-2 at (12, 0, 4) facing +x.</summary>
public class BoardTests
{
    /// <summary>
    /// xUnit builds a new instance for every fact, so NewGame runs before each one; the energy
    /// counts asserted below assume the 10 that a new game starts with.
    /// </summary>
    public BoardTests() => NewGame();

    static Vector3 Position(string name) => Get(name).transform.position;

    [Fact]
    public void EveryLevelOpensEachStageAtOnceWhenSelected()
    {
        // Stage counts per level, 17 in all; stages[level - 1] bounds the inner loop.
        int[] stages = { 4, 3, 3, 3, 4 };
        for (int level = 1; level <= 5; level++)
        {
            for (int stage = 1; stage <= stages[level - 1]; stage++)
            {
                // Each start costs one energy, so topping up to 10 before every click keeps 17
                // starts in a row from reaching the energy panel.
                Game.SetEnergyNum(10);
                Run("click " + level + "-" + stage);
                Assert.Equal((level, stage), (Game.curLevel, Game.curStage));
                Assert.True(Active("Stage" + level + "-" + stage) && Active("Goal" + level + "-" + stage) && Active("gameUI"));
                // Opening stage n directly turns off the blockers of stages 1 to n-1 of that
                // level; for stage 1 this loop is empty.
                for (int blocker = 1; blocker < stage; blocker++)
                    Assert.False(Get("Blocker" + level + "-" + blocker).activeSelf);
                // Only the goal of the stage just before is checked to be hidden.
                if (stage > 1)
                    Assert.False(Active("Goal" + level + "-" + (stage - 1)));
            }
        }
        // Going back also works: 1-4 shows its bridge, and reopening 1-1 turns Blocker1-1 on again
        // and hides 1-2.
        Run("click 1-4");
        Assert.True(Get("Bridge1-4").activeSelf);
        Run("click 1-1");
        Assert.True(Get("Blocker1-1").activeSelf);
        Assert.False(Active("Stage1-2"));
        // Stage 1 opened on the same board after stage 2 turns the blockers back on.
        Run("click 2-2");
        // SendMessage calls OpenStage1 on the Level2 object directly, with no click.
        Get("Level2").SendMessage("OpenStage1");
        Assert.True(Get("Blocker2-1").activeSelf);
    }

    [Fact]
    public void AStageReachedByPlayRisesTileByTileThenShowsGoalNpcsAndUI()
    {
        Run("click 1-2", "enter Goal1-2 PlayerBody");
        // Reaching goal 1-2 starts the rise of stage 1-3: the first tile has already left -10,
        // while tile 2-0 is still hidden at -10.
        Assert.True(Active("Tile1-3-0-0") && Position("Tile1-3-0-0").y < -9);
        Assert.False(Active("Tile1-3-2-0") || Active("Goal1-3") || Active("gameUI"));
        Assert.Equal(-10, Position("Tile1-3-2-0").y);
        // Timeline from the goal: tiles are up at 2 s, resting at -0.5. The goal appears at 2.1 s,
        // the NPCs at 2.6 s, and the game UI returns with the blocker off at 4.1 s. Each check
        // sits just before and after its step.
        Run("wait 2");
        Assert.Equal(-0.5f, Position("Tile1-3-2-0").y);
        Assert.False(Active("Goal1-3"));
        Run("wait 0.1");
        Assert.True(Active("Goal1-3"));
        Assert.False(Active("NPCs1-3"));
        Run("wait 0.5");
        Assert.True(Active("NPCs1-3"));
        // In level 1 the environment stays hidden, and Blocker1-2 stays on until the game UI
        // returns.
        Assert.False(Active("Env1-3") || Active("gameUI") || !Get("Blocker1-2").activeSelf);
        Run("wait 1.5");
        Assert.True(Active("gameUI"));
        Assert.False(Get("Blocker1-2").activeSelf || Player.isPause);
        // From level 2 on, the environment appears with the NPCs.
        Run("click 2-1", "enter Goal2-1 PlayerBody", "wait 2.7");
        Assert.True(Active("Env2-2"));
    }

    [Fact]
    public void TheStickFacesThePlayerAlongTheTileLineUnderIt()
    {
        // The player starts at (0.3, 0, 0.2) over tile 0-0. Pushing up faces +z and snaps x onto
        // the tile line, giving (0, 0, 0.2); pushing right then snaps z, giving the origin.
        Run("click 1-1", "put Player 0.3 0 0.2", "enter PlayDownTrigger Tile1-1-0-0", "stick 0 1");
        Assert.Equal(Vector3.forward, Get("Player").transform.forward);
        Assert.Equal(new Vector3(0, 0, 0.2f), Position("Player"));
        Run("stick 1 0");
        Assert.Equal(Vector3.right, Get("Player").transform.forward);
        Assert.Equal(Vector3.zero, Position("Player"));
    }

    [Fact]
    public void TheDominantAxisPicksTheFacingAndASoulWalksOffTheLine()
    {
        Run("click 1-1", "enter PlayDownTrigger Tile1-1-0-0");
        // Ties go to x, so (1, 1) faces right and (-1, 1) faces left. (0.6, -0.8) and (0.6, 0.8)
        // have the larger y, so they face back and forward.
        foreach ((float x, float y, Vector3 facing) in new[] { (1f, 1f, Vector3.right), (-1f, 1f, Vector3.left), (0.6f, -0.8f, Vector3.back), (0.6f, 0.8f, Vector3.forward) })
        {
            Run("stick " + x + " " + y);
            Assert.Equal(facing, Get("Player").transform.forward);
        }
        // With isSoul set the snap is skipped, so x stays 0.3 after pushing up.
        Get<Player>("Player").isSoul = true;
        Run("put Player 0.3 0 0", "stick 0 1");
        Assert.Equal(new Vector3(0.3f, 0, 0), Position("Player"));
    }

    [Fact]
    public void AnEnemyLooksAtAWallAndTurnsOntoItsRoad()
    {
        // Cells map to world as x = 10 + column and z = row, so Tile1-2-3-4 sits at (13, 4). The
        // enemy, put 0.1 past it, is snapped onto (13, 0, 4) and turned from +x to yaw 180. It
        // walks at speed 1.5 with both beams marked as turning.
        Run("click 1-2", "put Enemy1-2 13.1 0 4", "enter Enemy1-2/EnemyPointTrigger Tile1-2-3-4");
        Assert.Equal(new Vector3(0, 180, 0), Get("Enemy1-2").transform.eulerAngles);
        Assert.Equal(new Vector3(13, 0, 4), Position("Enemy1-2"));
        Assert.Equal(1.5f, Get<Animator>("Enemy1-2").GetFloat("Speed"));
        Assert.True(Get<EnemyLongTrigger>("Enemy1-2/Long").isTurn && Get<EnemyShortTrigger>("Enemy1-2/Short").isTurn);
    }

    [Fact]
    public void AnEnemyTurnsByTheOpenSidesAroundIt()
    {
        Run("click 1-2");
        Enemy enemy = Get<Enemy>("Enemy1-2");
        // Cell of the maze, arrival heading, heading after the turn.
        (int x, int z, float from, float to)[] cases =
        {
            (2, 1, 90, 0),                    // dead end: the one open side
            (1, 4, 0, 90), (1, 4, 270, 180),  // corner open back and right
            (3, 4, 0, 270), (3, 4, 90, 180),  // back and left
            (1, 2, 180, 90), (1, 2, 270, 0),  // forward and right
            (3, 2, 180, 270), (3, 2, 90, 0),  // forward and left
            (2, 2, 0, 180), (2, 2, 180, 0), (2, 2, 90, 270), (2, 2, 270, 90), // three open sides reverse
            (2, 4, 90, 90),                   // a straight corridor keeps its heading
        };
        foreach ((int x, int z, float from, float to) in cases)
        {
            // Each case sets cell and heading from scratch, so no result carries into the next.
            // Yaw 90 is +x and yaw 180 is -z.
            enemy.transform.position = new Vector3(10 + x, 0, z);
            enemy.transform.eulerAngles = new Vector3(0, from, 0);
            enemy.CheckDir();
            Assert.Equal(new Vector3(0, to, 0), enemy.transform.eulerAngles);
        }
    }

    [Fact]
    public void BeingSeenStartsTheFailureAndTheFailedPanelFollows()
    {
        // The player at (12, 0, 2) is two units along -z from the enemy at (12, 0, 4). The caught
        // enemy turns to yaw 180, which faces -z toward the player.
        Run("click 1-2", "put Player 12 0 2");
        string output = Output("stay Enemy1-2/Long PlayerBody");
        Assert.Contains("Handheld.Vibrate()", output);
        Assert.True(Player.isPause && Game.isFailed && Active("Enemy1-2/Alert"));
        Assert.Equal(new Vector3(0, 180, 0), Get("Enemy1-2").transform.eulerAngles);
        Assert.Equal("caught", Clip);
        Assert.False(Active("GameFailedUI"));
        // The failed panel appears one second after the player is seen.
        Run("wait 1");
        Assert.True(Active("GameFailedUI"));
        Assert.False(Active("gameUI"));
    }

    [Fact]
    public void WallsShortenTheBeamsAndHideThePlayerAndTurnsAndFailuresAreNotSeen()
    {
        // Wall1-2-4-4 stands at (14, 0, 4), one cell ahead of the enemy. While the wall is inside
        // a beam, that beam's material float chang is set to 0.95 for the long beam and 1.09 for
        // the short one; the wall's exit sets it back to 1.
        Run("click 1-2", "enter Enemy1-2/Long Wall1-2-4-4", "stay Enemy1-2/Long Wall1-2-4-4",
            "enter Enemy1-2/Short Wall1-2-4-4", "stay Enemy1-2/Short Wall1-2-4-4");
        Assert.Equal(0.95f, Get<MeshRenderer>("Enemy1-2/Long").materials[0].GetFloat("chang"), 4);
        Assert.Equal(1.09f, Get<MeshRenderer>("Enemy1-2/Short").materials[0].GetFloat("chang"), 4);
        // At x 15 the player is behind the wall, so neither beam fails the stage.
        Run("put Player 15 0 4", "stay Enemy1-2/Long PlayerBody", "stay Enemy1-2/Short PlayerBody");
        Assert.False(Game.isFailed);
        // Right after CheckDir the beams ignore even the player at 13, in front of the wall. After
        // 0.5 s the next sighting fails.
        Get<Enemy>("Enemy1-2").CheckDir();
        Run("put Player 13 0 4", "stay Enemy1-2/Long PlayerBody", "stay Enemy1-2/Short PlayerBody");
        Assert.False(Game.isFailed);
        // Three sightings after the wait give exactly one Vibrate in the log, counted as the
        // pieces after the first split, and the output also carries "do not touch".
        string output = Output("wait 0.5", "stay Enemy1-2/Short PlayerBody", "stay Enemy1-2/Long PlayerBody", "stay Enemy1-2/Short PlayerBody");
        Assert.True(Game.isFailed);
        Assert.Single(output.Split("Vibrate")[1..]);
        Assert.Contains("do not touch", output);
        Run("exit Enemy1-2/Long Wall1-2-4-4");
        Assert.Equal(1, Get<MeshRenderer>("Enemy1-2/Long").materials[0].GetFloat("chang"));
    }

    [Fact]
    public void RetryingRestartsTheStageAndReturnMenuLeavesTheBoard()
    {
        // Energy goes from 10 to 9 on the start and to 8 on FailedAgainBtn; the in-game AgainBtn
        // below takes it to 7.
        Run("click 1-2", "stay Enemy1-2/Long PlayerBody", "wait 1", "click FailedAgainBtn");
        Assert.False(Active("GameFailedUI") || Game.isFailed || Player.isPause);
        Assert.True(Active("gameUI") && Active("Stage1-2"));
        Assert.Equal("8", Text("EnergyNum"));
        // The stage starts afresh: the enemy is back where it began and sees the player again.
        Assert.Equal(new Vector3(0, 90, 0), Get("Enemy1-2").transform.eulerAngles);
        Assert.False(Active("Enemy1-2/Alert"));
        Run("stay Enemy1-2/Long PlayerBody");
        Assert.True(Game.isFailed);
        Run("click AgainBtn");
        Assert.Equal("7", Text("EnergyNum"));
        // A retry empties the list of tiles held by PlayDownTrigger.
        Assert.Empty(Get<PlayDownTrigger>("PlayDownTrigger").curLands);
        // The half-second wait lets the click gate clear before ReturnMenuBtn. The menu is scene
        // build index 1.
        Run("wait 0.5", "click ReturnMenuBtn");
        Assert.Equal(1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.False(Active("gameUI") || Player.isPause);
        Assert.True(Active("etcUI") && Active("EnergyUI"));
    }

    [Fact]
    public void ReachingTheGoalPassesToTheNextStage()
    {
        Run("click 1-2", "enter Goal1-2 PlayerBody");
        // The pass takes effect at once: the goal collider is disabled, the pass effect shows, the
        // flag hides, the player is paused and curStage is already 3.
        Assert.False(Get<BoxCollider>("Goal1-2").enabled);
        Assert.True(Active("Goal1-2/PassEffect") && Player.isPause);
        Assert.False(Active("Goal1-2/Flag"));
        Assert.Equal("goal", Clip);
        Assert.Equal((1, 3), (Game.curLevel, Game.curStage));
        // Goal1-2 is gone by 2.1 s and the game UI is back by 4.1 s. Moving on within level 1
        // leaves energy at the 9 left by the start.
        Run("wait 2.1");
        Assert.Throws<System.ArgumentException>(() => Get("Goal1-2"));
        Run("wait 2");
        Assert.True(Active("gameUI"));
        Assert.Equal("9", Text("EnergyNum"));
    }

    [Fact]
    public void PassingOpensTheHandbookPopupOrTheNextLevel()
    {
        // Stage 1-1 gives a handbook entry, so the popup shows and curStage stays 1 until
        // CloseGetTuJianBtn is clicked.
        Run("click 1-1", "enter Goal1-1 PlayerBody");
        Assert.True(Active("PopIllustratedUI") && Active("dim"));
        Assert.Equal(1, Game.curStage);
        Run("click CloseGetTuJianBtn");
        Assert.Equal((1, 1), (Game.getIllustratedIndex, PlayerPrefs.GetInt("TuJian")));
        Assert.Equal(2, Game.curStage);
        // Back in the menu, a new start loads the board afresh, so the stage passes again.
        Run("wait 10", "click ReturnMenuBtn", "wait 0.5", "click 1-1", "enter Goal1-1 PlayerBody");
        Assert.True(Active("PopIllustratedUI"));
        // The other stages that give an entry, the level each unlocks and the entries saved.
        foreach ((string stage, int next, int entries) in new[] { ("1-4", 2, 2), ("4-3", 5, 3), ("5-4", 6, 4) })
        {
            // Each round ends at 8: one energy for the start and one more on the way through the
            // goal and popup. The next level is saved both on Game and as PassLevel.
            Game.SetEnergyNum(10);
            Run("wait 0.5", "click " + stage, "enter Goal" + stage + " PlayerBody", "click CloseGetTuJianBtn");
            Assert.Equal(entries, PlayerPrefs.GetInt("TuJian"));
            Assert.Equal((next, next), (Game.passLevelIndex, PlayerPrefs.GetInt("PassLevel")));
            Assert.Equal("8", Text("EnergyNum"));
        }
        // After a level's last stage, the next level.
        Run("wait 0.5", "click 2-3", "enter Goal2-3 PlayerBody");
        // From the 8 the loop leaves: 7 after starting 2-3, then 6 after moving into 3-1.
        Assert.Equal((3, 1), (Game.curLevel, Game.curStage));
        Assert.Equal("6", Text("EnergyNum"));
    }

    [Fact]
    public void IceSlowsTheFirstEnemyItTouchesForSixSeconds()
    {
        // The ice clone touching the enemy's body drops its speed from 1.5 to 0.5, and the clone
        // is destroyed on the hit.
        Run("click 1-2", "put Player 12 0 4", "click IceBtn", "enter IceTool(Clone) Enemy1-2/Body");
        Assert.Equal(0.5f, Get<Animator>("Enemy1-2").GetFloat("Speed"));
        Assert.Throws<System.ArgumentException>(() => Get("IceTool(Clone)"));
        // The speed is still 0.5 at 5.8 s and back to 1.5 at 6.1 s, which brackets the six
        // seconds. The enemy then has 7 children.
        Run("wait 5.8");
        Assert.Equal(0.5f, Get<Animator>("Enemy1-2").GetFloat("Speed"));
        Run("wait 0.3");
        Assert.Equal(1.5f, Get<Animator>("Enemy1-2").GetFloat("Speed"));
        Assert.Equal(7, Get("Enemy1-2").transform.childCount);
    }

    [Fact]
    public void ThunderKillsTheFirstEnemyItTouchesAndIsGone()
    {
        // Entering the thunder tool shows its panel. ThunderBtn hides the panel and spawns the
        // bolt, whose Thunder child sets the Die bool on touching an enemy's body and is then
        // destroyed.
        Run("click 1-2", "enter ThunderTool Player");
        Assert.True(Active("thunderUI"));
        Run("click ThunderBtn");
        Assert.False(Active("thunderUI"));
        Run("enter ThunderBolt(Clone)/Thunder Enemy1-2/Body");
        Assert.True(Get<Animator>("Enemy1-2").GetBool("Die"));
        Assert.Throws<System.ArgumentException>(() => Get("ThunderBolt(Clone)/Thunder"));
    }

    [Fact]
    public void ABoxIsPickedUpAndPutDown()
    {
        // The box trigger shows SetBoxBtn with the pickUp sprite. The first click lifts the box to
        // y 40 and swaps the sprite to carry; the box is destroyed 0.5 s later.
        Run("click 1-3", "enter Box1-3/BoxTrigger PlayerBody");
        Assert.True(Active("SetBoxBtn"));
        Assert.Equal("pickUp", Get<Image>("SetBoxBtn").sprite.name);
        Run("click SetBoxBtn");
        Assert.Equal(40, Position("Box1-3").y);
        Assert.Equal("carry", Get<Image>("SetBoxBtn").sprite.name);
        Assert.Equal("boxUp", Clip);
        Run("wait 0.5");
        Assert.Throws<System.ArgumentException>(() => Get("Box1-3"));
        // The second click drops a new Box(Clone) at the player's position, (21, 0, 0), and hides
        // the button.
        Run("put Player 21 0 0", "click SetBoxBtn");
        Assert.Equal(new Vector3(21, 0, 0), Position("Box(Clone)"));
        Assert.False(Active("SetBoxBtn") || Get<Player>("Player").isHasBox);
        Assert.Equal("boxDown", Clip);
        // FindObjectsOfTypeAll also returns inactive objects, so the count of 2 is the dropped box
        // plus the one BoxBtn makes.
        Run("click BoxBtn");
        Assert.Equal(2, Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(o => o.name == "Box(Clone)"));
    }

    [Fact]
    public void TheSoulSplitsOffAndFusingSwapsThePlayerWithIt()
    {
        // Separating at the origin plays the soul clip, and 0.4 s later the soul stands where the
        // player stood.
        Run("click 1-1", "put Player 0 0 0", "enter PlayDownTrigger Tile1-1-0-0", "click SeparationBtn");
        Assert.Equal("soul", Clip);
        Run("wait 0.4");
        Assert.Equal(Vector3.zero, Position("Soul(Clone)"));
        Assert.True(Active("FuseBtn"));
        // Fusing from (2, 0, 0) swaps places after 0.4 s: the player goes to the soul's spot at
        // the origin and the soul to (2, 0, 0). There is still only one Soul(Clone).
        Run("put Player 2 0 0", "enter PlayDownTrigger Tile1-1-2-0", "click FuseBtn");
        Assert.True(Get<Player>("Player").isSoul);
        Run("wait 0.4");
        Assert.Equal(Vector3.zero, Position("Player"));
        Assert.Equal(new Vector3(2, 0, 0), Position("Soul(Clone)"));
        Assert.Single(Resources.FindObjectsOfTypeAll(typeof(GameObject)), o => ((GameObject)o).name == "Soul(Clone)");
        // isSoul stays set through the swap and clears when the player next enters a tile.
        Run("enter PlayDownTrigger Tile1-1-0-0");
        Assert.False(Get<Player>("Player").isSoul);
    }

    [Fact]
    public void TheStepToolRaisesAndLowersItsSides()
    {
        // Standing on the step plate shows StepBtn. The change panel pauses play and hides the
        // game UI.
        Run("click 1-4", "enter StepPlate1-4 Player");
        Assert.True(Active("StepBtn"));
        Run("click StepBtn");
        Assert.True(Active("StepChangePanel") && Player.isPause);
        Assert.False(Active("gameUI"));
        foreach (string side in new[] { "F", "B", "L", "R" })
        {
            // Each side's Rise object turns on with the first click and off with the second. The
            // 0.5 s waits keep each click clear of the click gate.
            Run("wait 0.5", "click " + side);
            Assert.True(Get("Rise" + side).activeSelf);
            Run("wait 0.5", "click " + side);
            Assert.False(Get("Rise" + side).activeSelf);
        }
        Run("wait 0.5", "click CloseBtn");
        Assert.False(Active("StepChangePanel") || Player.isPause);
        Assert.True(Active("gameUI"));
        Run("exit StepPlate1-4 Player");
        Assert.False(Active("StepBtn"));
    }

    [Fact]
    public void AStonePlateRollsItsStoneWhichKillsEnemiesAndBreaksOnAWall()
    {
        // The player on the plate sets the stone rolling at (300, 0, 0). An enemy on the plate
        // leaves that velocity unchanged.
        Run("click 2-1", "enter StonePlate2-1 Player");
        Assert.Equal(new Vector3(300, 0, 0), Get<Rigidbody>("Stone2-1").velocity);
        Run("enter StonePlate2-1 Enemy2-1/EnemyPointTrigger");
        Assert.Equal(new Vector3(300, 0, 0), Get<Rigidbody>("Stone2-1").velocity);
        // The stone touching the enemy's body sets it to Die, and bumping into Blocker2-1 destroys
        // the stone.
        Run("enter Stone2-1 Enemy2-1/Body");
        Assert.Equal(Enemy.EnemyState.Die, Get<Enemy>("Enemy2-1").enemyState);
        Run("bump Stone2-1 Blocker2-1");
        Assert.Throws<System.ArgumentException>(() => Get("Stone2-1"));
    }

    [Fact]
    public void AMagicWallStaysHiddenUntilTheLastOneLeavesItsPlate()
    {
        // The wall stays hidden while anything stands on the plate. After the player leaves, the
        // box still keeps it hidden, and only the last exit shows it again.
        Run("click 1-3", "enter Plate1-3 Player", "enter Plate1-3 Box1-3");
        Assert.False(Active("MagicWall1-3"));
        Run("exit Plate1-3 Player");
        Assert.False(Active("MagicWall1-3"));
        Run("exit Plate1-3 Box1-3");
        Assert.True(Active("MagicWall1-3"));
    }

    [Fact]
    public void APolePlateFlipsItsPolesAndMarkersAndFlipsThemBack()
    {
        Run("click 2-2");
        Assert.Equal((false, true), (Get<PoleTool>("PoleA2-2").isCurOpen, Get<PoleTool>("PoleB2-2").isCurOpen));
        // With both on the plate, A opens and B closes, A's collider center drops to y -10, and
        // each pair of state children swaps. Unlike the magic wall, the player's exit alone flips
        // everything back, even though the box is still on the plate.
        Run("enter PolePlate2-2 Player", "enter PolePlate2-2 Box2-2");
        Assert.Equal((true, false), (Get<PoleTool>("PoleA2-2").isCurOpen, Get<PoleTool>("PoleB2-2").isCurOpen));
        Assert.Equal(new Vector3(0, -10, 0), Get<BoxCollider>("PoleA2-2").center);
        Assert.True(Active("PoleA2-2/Mark") && Active("Marker2-2/On") && Active("PolePlate2-2/Down"));
        Assert.False(Active("PoleA2-2/Bar") || Active("Marker2-2/Off") || Active("PolePlate2-2/Up"));
        Run("exit PolePlate2-2 Player");
        Assert.Equal((false, true), (Get<PoleTool>("PoleA2-2").isCurOpen, Get<PoleTool>("PoleB2-2").isCurOpen));
        Assert.True(Active("PoleA2-2/Bar") && Active("Marker2-2/Off"));
    }

    [Fact]
    public void AVortexSendsAnEnemyOutAtItsOtherEnd()
    {
        // The enemy's point trigger at VortexIn2-3 moves it to (24, 0.5, 10) facing -z.
        Run("click 2-3", "enter VortexIn2-3 Enemy2-3/EnemyPointTrigger");
        Assert.Equal(new Vector3(24, 0.5f, 10), Position("Enemy2-3"));
        Assert.Equal(Vector3.back, Get("Enemy2-3").transform.forward);
    }

    [Fact]
    public void TheKillRangeCountsTheEnemiesInsideIt()
    {
        // Entering with both the body and the point trigger counts one enemy, and the body's exit
        // alone brings the count back to 0.
        Run("click 1-2", "enter KillRange Enemy1-2/Body", "enter KillRange Enemy1-2/EnemyPointTrigger");
        Assert.Equal(1, Player.enemyNum);
        Run("exit KillRange Enemy1-2/Body");
        Assert.Equal(0, Player.enemyNum);
    }

    [Fact]
    public void TheSkyTurnsEachFrameAndTheStageLoaderFreesAssetsAtStart()
    {
        Material sky = Get<Skybox>("Main Camera").material;
        float before = sky.GetFloat("_Rotation");
        Run("wait 0.2");
        // The expected rise over the 0.2 s wait is written as 10 times 0.05, that is 0.5, checked
        // to 4 decimal places.
        Assert.Equal(before + 10 * 0.05f, sky.GetFloat("_Rotation"), 4);
        // Output(NewGame) captures the log of a fresh start, which holds UnloadUnusedAssets twice.
        // Splitting on it gives one more piece than there are matches.
        Assert.Equal(2, Output(NewGame).Split("Resources.UnloadUnusedAssets()").Length - 1);
    }
}
