using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of ../shared/jobs.md played through the example's own scenes: the engine is static, so one test at a time.
public class GameTests
{
    /// <summary>
    /// Builder is set again each time because Engine.Start calls it to build the scene, and Engine
    /// holds it in a static field.
    /// </summary>
    static void Start(int index) { Engine.Builder = Game.Build; Engine.Start(index); }
    // the menu, then a level loaded as the game loads it, with the menu's tracker kept
    static void Load(int index) { Start(0); Application.LoadLevel(index); Play(""); }
    static void Play(string line) => Game.Play(line);
    static int Scene => SceneManager.GetActiveScene().buildIndex;
    /// <summary>
    /// GameObject.Find returns only active objects, so a missing or inactive name gives null and
    /// this throws NullReferenceException rather than returning null.
    /// </summary>
    static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Destroy only queues the object in Engine.doomed, so GetChild(i) still sees every child
    /// during the loop. The closing Play("") runs the frame whose end removes them.
    /// </summary>
    static void Kill(int count)
    {
        Transform enemies = GameObject.Find("Enemies").transform;
        for (int i = 0; i < count; i++) Object.Destroy(enemies.GetChild(i).gameObject);
        Play("");
    }
    static void KillAll() => Kill(GameObject.Find("Enemies").transform.childCount);

    [Fact]
    public void PlayRunsThreeDifferentLevelsThenTheBossThenANewRun()
    {
        Start(0);
        var tracker = Get<gameInfo>("informationTracker");
        var played = new List<int>();
        Play("click@400,345");
        // The scene is read before the level is cleared, so played ends up holding each level that
        // was visited.
        for (int i = 0; i < 3; i++) { played.Add(Scene); KillAll(); Play("s 30"); }
        // Sorting accepts the three levels in any order, but only if each of 1, 2 and 3 came once.
        Assert.Equal(new[] { 1, 2, 3 }, played.OrderBy(level => level));
        Assert.Equal(4, Scene);
        KillAll();
        Play("s 30");
        Assert.Equal(0, Scene);
        Play("click@400,345");
        Assert.InRange(Scene, 1, 3);
        // After the new run starts, the tracker holds only the menu and the one new level, so the
        // earlier run's entries are gone.
        Assert.Equal(new[] { 0, Scene }, tracker.levelList);
        // The tracker kept across loads is the only gameInfo, so returning to the menu added no
        // second one.
        Assert.Single(Engine.objects, o => o.GetComponent<gameInfo>() != null);
    }

    [Fact]
    public void EachLevelEndWaitsForTheObjectiveThenLoadsTheNextLevel()
    {
        foreach (int level in new[] { 1, 2, 3, 4 })
        {
            Load(level);
            // While enemies remain, the level does not end, however long the player stands there.
            Play("s 30");
            Assert.Equal(level, Scene);
            Play("w 30");
            KillAll();
            Play("s 30");
            // The boss level, 4, leads back to the menu; every other level leads to a different
            // level from 1 to 3.
            if (level == 4) Assert.Equal(0, Scene);
            else Assert.True(Scene != level && Scene >= 1 && Scene <= 3);
        }
    }

    [Fact]
    public void OnlyTheLastEnemyGoneMeetsTheObjective()
    {
        Load(1);
        Kill(1);
        // One of several enemies gone leaves the objective text as it was, and the level stays
        // loaded below.
        Assert.Equal("Player Tag: Untagged", Get<Text>("ObjectiveText").text);
        Play("s 30");
        Assert.Equal(1, Scene);
        Play("w 30");
        Kill(1);
        Play("s 30");
        Assert.NotEqual(1, Scene);
    }

    [Fact]
    public void ButtonsPressedInOrderTurnGreenAndGiveTheKey()
    {
        Load(2);
        var bm = Get<BMScript>("BM");
        var fills = new[] { bm.fill1, bm.fill2, bm.fill3, bm.fill4 }.Select(f => f.GetComponent<Image>()).ToArray();
        for (int i = 0; i < 4; i++)
        {
            Play(i == 0 ? "a 40" : "a 30");
            // For the first button, Directions is already showing; for each later button, the
            // first 30 frames of walking leave it hidden until the extra "a 10".
            Assert.Equal(i > 0, !bm.Directions.activeSelf); // between two buttons: hidden
            if (i > 0) Play("a 10");
            Assert.True(bm.Directions.activeSelf);
            Play("f");
            Assert.Equal(Color.green, fills[i].color);
        }
        Assert.Equal("You have the key! Go to the next room!", Get<Text>("LevelObjective").text);
        Play("d 160");
        Play("s 30");
        Assert.NotEqual(2, Scene);
    }

    [Fact]
    public void AButtonOutOfOrderTurnsAllBlueAndStartsOver()
    {
        Load(2);
        var bm = Get<BMScript>("BM");
        Play("a 40");
        Play("f");
        Assert.Equal(Color.green, bm.fill1.GetComponent<Image>().color);
        Play("a 80");
        Play("f");
        // A wrong button sends the count back to 0, so the next correct press, below, makes it 1
        // again.
        Assert.Equal(0, bm.currentButton);
        Assert.All(new[] { bm.fill1, bm.fill2, bm.fill3, bm.fill4 }, f => Assert.Equal(Color.blue, f.GetComponent<Image>().color));
        Play("d 80");
        Play("f");
        Assert.Equal(1, bm.currentButton);
    }

    [Fact]
    public void WasdMovesThePlayerReversedAndTheCamerasFollow()
    {
        Start(0);
        Play("10");
        Assert.True(GameObject.Find("Main Camera").transform.forward.x > 0.01f);
        Assert.Equal(-1f, Get<Light>("Directional Light").shadowBias);

        Start(1);
        var player = GameObject.Find("Player").transform;
        Play("w 10");
        // W moves the player towards -z and turns it to face there, the opposite of the usual
        // forward.
        Assert.Equal(-1f, player.position.z, 3);
        Assert.Equal(-1f, player.forward.z, 3);
        Assert.True(Get<Animator>("Player").GetBool("walk"));
        Play("d 10");
        Assert.Equal(-1f, player.position.x, 3);
        Play("");
        Assert.False(Get<Animator>("Player").GetBool("walk"));
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        // The camera ends exactly 15 units above the player.
        Assert.Equal(0f, Vector3.Distance(player.position + Vector3.up * 15, camera), 3);
    }

    [Fact]
    public void FirstPersonRoomTurnsWithTheMouseAndMovesInItsOwnSpace()
    {
        Start(5);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        var player = GameObject.Find("Player").transform;
        Play("mouse@9,3");
        Play("40");
        Assert.Equal(1f, player.forward.x, 2);
        Assert.True(GameObject.Find("Main Camera").transform.forward.y > 0.1f);
        Play("w 10");
        // After the mouse turn, the player faces +x, and W moves it in that facing, not along
        // world z.
        Assert.Equal(2f, player.position.x, 2);
        Play("leftshift w");
        // The shifted line moves the player from x 2 to x 22, 20 units.
        Assert.Equal(22f, player.position.x, 2);
        Transform enemy = GameObject.Find("Enemy").transform;
        enemy.position = enemy.position + Vector3.up * 2; // standing higher, it still turns level
        Play("");
        Vector3 toPlayer = player.position - enemy.position;
        toPlayer.y = 0;
        Assert.Equal(0f, Vector3.Distance(enemy.forward, toPlayer.normalized), 2);
        Play("escape");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void FirstPersonRoomEndAndNextLevelLoadTheirLevels()
    {
        Start(5);
        Play("w 35");
        Assert.Equal(1, Scene);
        Start(5);
        Play("click@400,345");
        Assert.Equal(1, Scene);
        Application.LoadLevel(5); // the room again: the count goes on
        Play("");
        Play("click@400,345");
        // The second pass through the room goes to level 3, not 1.
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void SpaceHitsAtMostEveryTwoSecondsAndThreeHitsKill()
    {
        Load(2);
        var enemy = Get<EnemySimpleFSM>("Enemy1");
        Play("w 80");
        Play("60");
        Play("space");
        // The first hit takes 40 health.
        Assert.Equal(60, enemy.currentHealth);
        Play("");
        Play("space");
        // A second press right after the first does nothing.
        Assert.Equal(60, enemy.currentHealth);
        Play("99");
        Play("space");
        // After waiting, the next press hits again, 60 − 40 = 20.
        Assert.Equal(20, enemy.currentHealth);
        Play("101");
        Play("space");
        // A third hit, at 20 health, destroys the enemy and removes it from Enemies.
        Assert.Null(GameObject.Find("Enemy1"));
        Assert.Equal(0, GameObject.Find("Enemies").transform.childCount);
        // The enemy landed one hit of 10 on the player, and both the slider and its text show the
        // result.
        Assert.Equal(90, Get<Combat>("Player").currentHealth);
        Assert.Equal(90f, Get<Slider>("Bar").value);
        Assert.Equal("90", Get<Text>("Bar").text);
    }

    [Fact]
    public void ThePlayerAtNoHealthReturnsToTheMenu()
    {
        Load(2);
        Get<gameInfo>("informationTracker").levelList.InsertRange(0, new[] { 0, 1 }); // the player died in level 1 before
        Play("w 80");
        Play("2400");
        Assert.Equal(2, Scene);
        // Standing in reach that long brings the player down to 10 but not yet to the menu.
        Assert.Equal(10, Get<Combat>("Player").currentHealth);
        Play("100");
        Assert.Equal(0, Scene);
        Play("click@400,345");
        // Levels 1 and 2 are already in the list, so the new run starts with 3.
        Assert.Equal(3, Scene);
        KillAll();
        Assert.True(Task.Run(() => Play("s 30")).Wait(10000)); // all three levels used: no endless search
        Assert.Equal(4, Scene);
    }

    [Fact]
    public void AnEnemyWaitsChasesWithin13AndAttacksEveryFiveSeconds()
    {
        Load(2);
        var enemy = Get<EnemySimpleFSM>("Enemy1");
        Play("w 20");
        Assert.Equal(EnemySimpleFSM.FSMState.Idle, enemy.curState);
        // At this distance the enemy stays idle and has not moved from z −16.
        Assert.Equal(-16f, enemy.transform.position.z);
        Play("w 20");
        Assert.Equal(EnemySimpleFSM.FSMState.Chase, enemy.curState);
        Assert.True(enemy.transform.position.z > -16f);
        Play("180");
        Assert.Equal(EnemySimpleFSM.FSMState.Attack, enemy.curState);
        var player = Get<Combat>("Player");
        Assert.Equal(100, player.currentHealth);
        Play("40");
        // The first attack takes 10 health.
        Assert.Equal(90, player.currentHealth);
        Play("230");
        // No second attack comes within the next 230 frames.
        Assert.Equal(90, player.currentHealth);
        Play("30");
        Assert.Equal(80, player.currentHealth);
    }

    [Fact]
    public void PowerUpsHalveHealFullyOrAddDamageAndAreGone()
    {
        Start(1);
        var combat = Get<Combat>("Player");
        Play("d 30");
        Play("w 45");
        // The first power-up halves 100 to 50 and is removed.
        Assert.Equal(50, combat.currentHealth);
        Assert.Null(GameObject.Find("PowerUp0"));
        Play("a 30");
        Assert.Equal(100, combat.currentHealth);
        Assert.Null(GameObject.Find("PowerUp1"));
        Play("a 30");
        // The third adds to attackDamage, which reaches 60.
        Assert.Equal(60, combat.attackDamage);
        Assert.Null(GameObject.Find("PowerUp2"));
    }
}
