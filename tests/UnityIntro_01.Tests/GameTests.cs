/*
 * Drives the game through Host the same way the console example does. Each test resets Engine,
 * registers level text, starts at MainMenu and sends key names or button labels. It then checks
 * the rows from Host.Map (top row first, two characters per square), the HUD line, the active
 * scene and Engine.Played. Play and Do share this global state, so the order of lines in a test
 * matters and tests run one at a time. The last test drives TickEventEmitter directly.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads MainMenu, then plays its own map as level "T" with keys and buttons, as example/ does.
public class GameTests
{
    private static string[] Play(string level, params string[] lines)
    {
        Engine.Reset();
        // Level U gives the Win screen's Next button a level to move on to.
        Scenes.Register(new List<(string, string)> { ("T", level), ("U", "0 0 0 0\nP3F0") });
        Host.Start();
        Host.Do("Play T");
        return Do(lines);
    }

    private static string[] Do(params string[] lines)
    {
        foreach (string line in lines)
            Assert.True(Host.Do(line));
        // The result is null once the scene has left T, after winning or losing, so callers index
        // it only while the level is still shown.
        return Scene() == "T" ? Host.Map() : null;
    }

    private static string Scene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void MenuPlaysMusicAndStartsALevel()
    {
        Engine.Reset();
        Scenes.Register(new List<(string, string)> { ("T", "0 0 0 0\nP3") });
        Host.Start();
        Assert.Equal(new[] { "MenuMusic" }, Engine.Played);
        Do("Play T");
        Assert.Equal("T", Scene());
        // Host.Do clears Engine.Played before the click, so only the level's music is listed and
        // the menu's is not.
        Assert.Equal(new[] { "BackgroundMusic" }, Engine.Played);
    }

    [Fact]
    public void WalkingTurnsPushesCratesAndIsStopped()
    {
        // The square above the player is taken, so W only turns the player to face up.
        Assert.Equal("....##WW......", Play("0 0 0 0\n....B0W0......\nE0C0P1C0C0..W0", "W")[0]);
        Assert.Equal("EECCP^CCCC..WW", Host.Map()[1]);
        // D moves the player one square right and pushes both crates into the gap before the wall.
        Assert.Equal("{}CC..P>CCCCWW", Do("D")[1]);
        Assert.Equal("{}CC..P^CCCCWW", Do("W")[1]);
        Assert.Equal("{}CC..P>CCCCWW", Do("D")[1]);
        Assert.Equal("{}CCP<..CCCCWW", Do("A", "A")[1]);
    }

    [Fact]
    public void ArrowsTurnInPlaceAndRPassesATurn()
    {
        // The arrow key turns the player in place and costs no turn, so the roamer has not moved
        // yet; R then lets it step one square.
        Assert.Equal(new[] { "R>....", "P>...." }, Play("0 0 0 0\nR3....\nP0....", "RightArrow"));
        Assert.Equal(new[] { "..R>..", "P>...." }, Do("R"));
        Assert.Equal("Pv....", Do("DownArrow")[1]);
    }

    [Fact]
    public void SpaceShootsABulletThatFliesUntilPastTheEdge()
    {
        // The first count on the level's first line is the basic ammo; the bullet appears on the
        // square ahead and then moves one square per turn.
        Assert.Equal("..P>*b..", Play("1 0 0 0\n..P3....", "Space")[0]);
        Assert.Equal(new[] { "Gun" }, Engine.Played);
        Assert.StartsWith("ammo 0 ", Host.Hud());
        Assert.Equal("..P>..*b", Do("R")[0]);
        Assert.Equal("..P>....", Do("R")[0]);
        Assert.Equal("..P>....", Do("Space")[0]);
        Assert.Equal(new[] { "GunEmpty" }, Engine.Played);
    }

    [Fact]
    public void QAndECycleTheBulletsBothWaysOnTheHud()
    {
        Play("1 2 3 4\nP3");
        Assert.Equal("ammo 1  bullet Basic  key no", Host.Hud());
        // Q steps back from the first bullet type to the fourth, Knockback, with its count of 4; E
        // steps forward and wraps, so E twice from Basic reaches Flip, the third, with 3.
        Do("Q");
        Assert.Equal("ammo 4  bullet Knockback  key no", Host.Hud());
        Do("E");
        Assert.Equal("ammo 1  bullet Basic  key no", Host.Hud());
        Do("E", "E");
        Assert.Equal("ammo 3  bullet Flip  key no", Host.Hud());
    }

    [Theory]
    [InlineData("P3c0", "P>..", "CrateBreak")]
    [InlineData("P3w0", "P>..", "CrateBreak")]
    [InlineData("P3s0", "P>..", null)]
    [InlineData("P3R3", "P>..", "Death")]
    [InlineData("P3S0", "P>S^", "MetalHit")]
    [InlineData("P3W0", "P>WW", null)]
    public void BasicBulletDamagesWhatItHits(string row, string after, string sound)
    {
        Assert.Equal(after, Play("1 0 0 0\n" + row, "Space")[0]);
        Assert.Equal(sound == null ? new string[0] : new[] { sound }, Engine.Played);
    }

    [Fact]
    public void ExplosionDamagesTheTargetAndTheFourSquaresBesideIt()
    {
        // E selects the second type, and on the next turn its bullet breaks the target crate and
        // the crates beside it, four CrateBreak sounds and then Explosion.
        Assert.Equal(new[] { "....ww..", "P>*xcccc", "....cc.." }, Play("0 1 0 0\n....w0..\nP3..c0c0\n....c0..", "E", "Space"));
        Assert.Equal(new[] { "........", "P>......", "........" }, Do("R"));
        Assert.Equal(new[] { "CrateBreak", "CrateBreak", "CrateBreak", "CrateBreak", "Explosion" }, Engine.Played);
    }

    [Fact]
    public void FlipBulletSendsABasicBulletBack()
    {
        // After Q twice selects Flip, the shot comes back from the wall as a basic bullet, and
        // three turns later the crate behind the player is gone.
        Assert.Equal("cc..P>*bWW", Play("0 0 1 0\nc0..P3..W0", "Q", "Q", "Space", "R")[0]);
        Assert.Equal("....P>..WW", Do("R", "R", "R")[0]);
        Assert.Equal(new[] { "CrateBreak" }, Engine.Played);
    }

    [Fact]
    public void KnockbackBulletPushesItsTargetUntilStopped()
    {
        // The knocked target slides two squares until the wall stops it.
        Assert.Equal("P>....s^WW..", Play("0 0 0 1\nP3s0....W0..", "Q", "Space")[0]);
        // The crate is knocked onto the sentry's bullet and breaks there.
        Play("0 0 0 1\n....P0..\n..c0....\n........\n........\n........\n....S0..", "Q", "R", "A", "A", "S", "RightArrow");
        // The run is capped at ten seconds, so a push that never comes to rest fails the test
        // rather than stalling the suite.
        Assert.True(Task.Run(() => Do("Space")).Wait(10000));
        Assert.Equal(new[] { "CrateBreak" }, Engine.Played);
        Assert.Equal("P>......", Host.Map()[1]);
    }

    [Fact]
    public void KeyIsPickedUpAndOpensOneDoor()
    {
        Assert.Equal("..P>DD..DD", Play("0 0 0 0\nP3K0D0..D0", "D")[0]);
        Assert.Equal(new[] { "KeyPickup" }, Engine.Played);
        Assert.EndsWith("key yes", Host.Hud());
        Do("D");
        Assert.Equal(new[] { "DoorOpen" }, Engine.Played);
        // The key was spent on the first door, so the HUD shows no key and the door further on
        // stays shut.
        Assert.EndsWith("key no", Host.Hud());
        Assert.Equal("....[]P>DD", Do("D", "D")[0]);
    }

    [Fact]
    public void EnemyDoorOpensOnceEveryEnemyIsDead()
    {
        Assert.Equal("P>..s>EE..", Play("2 0 0 0\nP3s3s3E0..", "Space")[0]);
        Assert.Equal("P>*bs>EE..", Do("Space")[0]);
        // The second enemy dies on this turn, and with none left the E door opens.
        Assert.Equal("P>....{}..", Do("R")[0]);
        Assert.Equal(new[] { "DoorOpen" }, Engine.Played);
        Assert.Equal("......{}P>", Do("D", "D", "D", "D")[0]);
    }

    [Fact]
    public void SentriesAndRoamersShootAlongTheirLineOfSight()
    {
        // The wall blocks the sentry's line of sight, so it holds fire; with a clear line it
        // shoots.
        Assert.Equal("S>WW..P<", Play("0 0 0 0\nS3W0..P1", "R")[0]);
        Assert.Equal("WWR<..P<", Play("0 0 0 0\nW0..R1P1", "R")[0]);
        Assert.Equal("WWR>*bP<", Do("R", "R")[0]);
        Assert.Equal("S>*b..P<", Play("0 0 0 0\nS3....P1", "R")[0]);
        Do("R", "R");
        Assert.Equal(new[] { "Death", "MenuMusic" }, Engine.Played);
        Assert.Equal("Lose", Scene());
    }

    [Fact]
    public void FlagWinsAndWinScreenGoesOn()
    {
        Play("0 0 0 0\nP3F0", "D");
        Assert.Equal("Win", Scene());
        Assert.Equal(new[] { "WinMusic" }, Engine.Played);
        Do("Next");
        Assert.Equal("U", Scene());
        Do("D", "Menu");
        Assert.Equal("MainMenu", Scene());
        // Exit on the Win screen ends the game, while Exit on the Lose screen returns to MainMenu.
        Do("Play U", "D", "Exit");
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void LoseScreenRetriesTheLevelAfreshOrExits()
    {
        Play("0 0 0 0\nP3..S1", "R", "R", "Retry");
        // Retry reloads the level as first written, with the player alive again.
        Assert.Equal(new[] { "P>..S<" }, Host.Map());
        Do("R", "R", "Exit");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void BackspaceRestartsEscapeLeavesAndQuitEnds()
    {
        Assert.Equal(new[] { "..P>" }, Play("0 0 0 0\nP3..", "D"));
        Assert.Equal(new[] { "P>.." }, Do("Backspace"));
        Assert.Equal(new[] { "BackgroundMusic" }, Engine.Played);
        Do("Escape");
        Assert.Equal("MainMenu", Scene());
        Do("Quit");
        Assert.True(Engine.QuitCalled);
    }

    [Fact]
    public void TickEventsRunByRankSkipOneDeregisteredAndStartOneRegisteredDuringTheTick()
    {
        TickEventEmitter emitter = new TickEventEmitter();
        List<string> log = new List<string>();
        TickEvent late = new TickEvent(() => log.Add("late"), 20);
        emitter.Register(new TickEvent(() => log.Add("last"), 30));
        emitter.Register(late);
        // This event has rank 10, so it runs before ranks 20 and 30 even though it was registered
        // last; it removes late and adds a rank 40 event within the same tick.
        emitter.Register(new TickEvent(() => { log.Add("first"); emitter.Deregister(late); emitter.Register(new TickEvent(() => log.Add("added"), 40)); }, 10));
        emitter.Invoke();
        emitter.Invoke();
        // Late never runs, and each added event runs only from the tick after its registration, so
        // the first tick logs just first and last.
        Assert.Equal(new[] { "first", "last", "first", "last", "added" }, log);
    }
}
