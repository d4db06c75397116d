/*
 * Drives scene 1 through text commands and checks what the game's objects, log and drawn GUI show
 * afterwards: aiming, both weapons and their targets, pause and game over panels, the HUD, the
 * enemies' firing and the player's stats. Each test starts from a fresh program built by the
 * constructor, moves time on with "wait", taps the screen with "touch" at the points named in
 * Play, and reads results back by object name. Tests whose numbers would be upset by tank bullets
 * hitting the player call StopTank before any time passes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test begins at a fresh start of scene 1,
    /// with sound stored as on after Program.Start has run.
    /// </summary>
    public GameTests() { Start(1, "True"); }

    /// <summary>
    /// Both are looked up by name on every use, so after a scene reload they read the newly loaded
    /// Player.
    /// </summary>
    PlayerRotation Game => Get<PlayerRotation>("Player");
    PlayerProperties Properties => Get<PlayerProperties>("Player");

    [Fact]
    public void DragsOnTheLeftTurnTheCamera()
    {
        // The wait lets the scene run its first frame before the drag; a drag of 40 by -100 on the
        // left half is expected to leave rotationX at 20 and rotationY at -20, with the camera's
        // Euler angles showing 20 on both axes.
        Run("wait 0.02", "touch 300 300 40 -100");
        var look = Get<MouseLock>("Main Camera");
        Assert.Equal(20, look.rotationX);
        Assert.Equal(-20, look.rotationY);
        Assert.Equal(20, look.transform.eulerAngles.y, 2);
        Assert.Equal(20, look.transform.eulerAngles.x, 2);

        // A drag on the right half leaves the turn unchanged, and so does a left-half drag once
        // Escape has paused the game.
        Run("touch 1200 300 40 0", "key Escape", "touch 300 300 40 0");
        Assert.Equal(20, look.rotationX);
    }

    [Fact]
    public void MachineGunFiresAndHitsWhatIsUnderTheCrosshair()
    {
        StopTank();
        // One Fire tap is expected to spawn two flames and two bullets, play the gun animation and
        // sound, lift Character to 1.05 and put gunheliPower[0] at 2.
        string log = Run("wait 0.02", Fire);
        Assert.Equal(2, Count("gunFireFlame(Clone)"));
        Assert.Equal(2, Count("gunBullet(Clone)"));
        Assert.Contains("animation Fire on AKGun", log);
        Assert.Contains("play FireSound on Player", log);
        Assert.Equal(2, Game.gunheliPower[0]);
        Assert.Equal(1.05f, Find("Character").transform.position.y, 3);
        Run("wait 0.4");
        Assert.Equal(1f, Find("Character").transform.position.y, 3);

        // A second hit on heli11 finishes it: it is hidden, one explosion is spawned and the Bomb
        // sound plays.
        Assert.Contains("play Bomb", Run(Fire, "wait 0.4", Fire));
        Assert.False(Find("heli11").activeSelf);
        Assert.Equal(1, Count("explosion(Clone)"));

        // Each drag of 180 turns the player to the next target: metal, then the health pickup,
        // then wood.
        Assert.Contains("play metalSound", Run("touch 300 300 180 0", "wait 0.4", Fire));
        Assert.Equal(1, Count("metalEffect(Clone)"));
        // Health is lowered first so that picking up Health can be seen restoring it to 1000.
        Properties.playerHealth = 300;
        Run("touch 300 300 180 0", "wait 0.4", Fire);
        Assert.False(Find("Health").activeSelf);
        Assert.Equal(1000, Properties.playerHealth);
        Run("touch 300 300 180 0", "wait 0.4", Fire);
        Assert.Equal(1, Count("woodEffect(Clone)"));
        // The downward drag aims at the ground, which gives a terrain effect.
        Run("touch 300 300 180 -40", "wait 0.4", Fire);
        Assert.Equal(1, Count("terrainEffect(Clone)"));
    }

    [Fact]
    public void RocketDestroysAHelicopterInOneHit()
    {
        StopTank();
        // Switching to the rocket launcher and firing spawns one flying rocket clone and hides the
        // rocket shown on the launcher until it reloads.
        string log = Run("wait 0.02", RLButton, Fire);
        Assert.Contains("play RLFireSound", log);
        Assert.Equal(1, Count("rlRocket(Clone)"));
        Assert.False(Find("rlRocket").activeSelf);
        Assert.True(Find("heli11").activeSelf);
        // Half a second is enough for the rocket to reach heli11 and destroy it with a single hit.
        Assert.Contains("play Bomb", Run("wait 0.5"));
        Assert.False(Find("heli11").activeSelf);
        Assert.Equal(1, Count("explosion(Clone)"));
        Run("wait 0.5");
        Assert.True(Find("rlRocket").activeSelf);

        // The second rocket is fired at the ground; the count of 2 shows the first explosion is
        // still alive then.
        Run("touch 300 300 0 -40", "wait 1", Fire, "wait 0.5");
        Assert.Equal(2, Count("explosion(Clone)"));
        Run("wait 1");
        // After the second rocket the launcher stays empty, and Fire only plays the empty sound.
        Assert.False(Find("rlRocket").activeSelf);
        Assert.Contains("play EmptyBurstSound", Run(Fire));
    }

    [Fact]
    public void WeaponButtonsShowTheirModel()
    {
        Run("wait 0.02", RLButton);
        Assert.True(Find("RL").activeSelf);
        Assert.False(Find("GunMachine").activeSelf);
        Run(GunButton);
        Assert.False(Find("RL").activeSelf);
        Assert.True(Find("GunMachine").activeSelf);
    }

    [Fact]
    public void PauseStopsPlayAndItsPanelResumesRestartsOrLeaves()
    {
        // Three seconds give the tank time to fire before the pause.
        Run("wait 3", PauseButton);
        Assert.True(Game.isPause);
        Assert.False(Find("wayPoint").activeSelf);
        Assert.Contains("game-paused-bg", Shown);
        int bullets = Count("tankBullet(Clone)");
        // While paused, a drag leaves the camera still and all tank bullet clones are gone a
        // second later.
        Run("touch 300 300 40 0", "wait 1");
        Assert.Equal(0, Get<MouseLock>("Main Camera").rotationX);
        Assert.Equal(0, Count("tankBullet(Clone)"));

        Run(Resume);
        Assert.False(Game.isPause);
        Assert.True(Find("wayPoint").activeSelf);
        // Escape pauses the game as the pause button does and asks for an ad.
        Assert.Contains("ad requested: showUnityAd", Run("key Escape"));
        Assert.True(Game.isPause);
        // The pattern lets the log line after the activity indicator begin with any one token
        // before LoadLevel.
        Assert.Matches(@"activity indicator started\n\S+ LoadLevel 1", Run(PausedRestart));
        Run("wait 0.02", PauseButton);
        Assert.Matches(@"activity indicator started\n\S+ LoadLevel 0", Run(PausedMenu));
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void GameOverAtNoHealth()
    {
        StopTank();
        Run("wait 0.02");
        Game.Start(); // Unity may run it after PlayerProperties' own Start
        Run("wait 0.02");
        Assert.False(Game.isPause);
        Properties.playerHealth = 0.5f;
        // Health of 0.5 is still above the game over point; the next frame at exactly 0 ends the
        // game.
        Run("wait 0.02");
        Assert.False(Game.isPause);
        Properties.playerHealth = 0;
        Assert.Contains("ad requested: showUnityAd", Run("wait 0.02"));
        Assert.True(Game.isPause);
        Assert.False(Find("RL").activeSelf);
        Assert.False(Find("GunMachine").activeSelf);
        Assert.Contains("game-over-bg", Shown);
        Assert.DoesNotContain("game-paused-bg", Shown);
        // The restart loads a new scene 1, so Properties afterwards refers to the new Player,
        // whose negative health also ends the game.
        Assert.Contains("LoadLevel 1", Run(OverRestart));

        Run("wait 0.02");
        Properties.playerHealth = -5;
        Assert.Contains("LoadLevel 0", Run("wait 0.02", OverMenu));
    }

    [Fact]
    public void HudDrawsCrosshairHealthBarAndButtons()
    {
        StopTank();
        Run("wait 0.02");
        // Exact rectangles are checked as the GUI stub records them, rounded to one decimal.
        Assert.Contains("DrawTexture (622.7, 341.2, 32, 32) targetPointer", Shown);
        Assert.Contains("DrawTexture (48.6, 39.2, 199.2, -18) clockFG", Shown);
        Assert.Contains("DrawTexture (14, 14, 239, 30) clockBG", Shown);
        Assert.Contains("Button (25.6, 95.8, 140.8, 57.6) texRL", Shown);
        Assert.Contains("Button (25.6, 180, 140.8, 57.6) texSecGun", Shown);
        Assert.Contains("Button (1194.3, 14.4, 77.8, 77.8) texPause", Shown);
        // Shown joins lines with "\n", so "texFire\n" matches only a line ending right after
        // texFire and not texFire1; after a Fire tap the pressed texture is drawn instead.
        Assert.Contains("texFire\n", Shown);
        Run(Fire);
        Assert.Contains("texFire1", Shown);
        Assert.Equal(new[] { 25, 39, 64 }, Game.guiSkin.customStyles.Select(s => s.fontSize));
    }

    [Fact]
    public void TankTurnsToThePlayerAndFiresBursts()
    {
        var fired = new System.Collections.Generic.List<(GameObject bullet, float time)>();
        string log = "";
        // Frames run until 16 distinct tank bullet clones have been seen, each with the time it
        // first appeared.
        while (fired.Count < 16)
        {
            log += Run("wait 0.02");
            foreach (GameObject b in Engine.objects.Where(o => o.name == "tankBullet(Clone)"))
                if (!fired.Any(f => f.bullet == b)) fired.Add((b, Time.time));
        }
        Assert.Contains("play enemyAudio on MiniTank", log);
        // The first 15 shots are at least 0.2 seconds apart and the 16th comes more than 2 seconds
        // later, so a burst is 15 shots; each hit costs 7 health, giving 1000 - 105 = 895.
        for (int i = 1; i < 15; i++)
            Assert.True(fired[i].time - fired[i - 1].time >= 0.2f);
        Assert.True(fired[15].time - fired[14].time > 2);
        Assert.Equal(1000 - 15 * 7, Properties.playerHealth);

        // Moving the player's spawn point is expected to turn the tank to 270 degrees on both x
        // and y within five seconds.
        Find("PlayerSpawn").transform.position = new Vector3(40, 1, -20);
        Run("wait 5");
        Vector3 turned = Find("MiniTank").transform.eulerAngles;
        Assert.Equal(270, turned.x, 1);
        Assert.Equal(270, turned.y, 0);
    }

    [Fact]
    public void ApacheTurnsToThePlayerShootsAndMoves()
    {
        Run("wait 0.04");
        GameObject apache = Find("Apache(Clone)");
        // Positions are compared as their text rather than as vectors.
        Assert.Equal(Find("HeliSpawner").transform.position.ToString(), apache.transform.position.ToString());
        Assert.False(HeliInstantiate.isRotateTowardsPlayer);
        Vector3 rotor = apache.transform.Find("topfan").localRotation.eulerAngles;
        Run("wait 2");
        Assert.True(HeliInstantiate.isRotateTowardsPlayer);
        Assert.True(Vector3.Angle(apache.transform.forward, Find("Player").transform.position - apache.transform.position) < 5);
        GameObject flash = apache.transform.Find("Gun/muzzleFlash").gameObject;
        int dark = 0;
        // Over 100 frames the Apache's muzzle flash may be off in at most two, and the rotor's
        // rotation must have changed.
        for (int i = 0; i < 100; i++) { Run("wait 0.02"); if (!flash.activeSelf) dark++; }
        Assert.True(dark <= 2);
        Assert.True(apache.transform.Find("Gun/HeliGunSound").gameObject.activeSelf);
        Assert.NotEqual(rotor.ToString(), apache.transform.Find("topfan").localRotation.eulerAngles.ToString());
        // A disabled AudioSource is turned back on within one frame.
        apache.GetComponent<AudioSource>().enabled = false;
        Run("wait 0.02");
        Assert.True(apache.GetComponent<AudioSource>().enabled);

        Run("key Escape", "wait 0.04");
        Assert.False(apache.transform.Find("Gun/HeliGunSound").gameObject.activeSelf);
        Run(Resume);
        // With sound stored as off, the gun sound object stays hidden after the game resumes.
        PlayerPrefs.SetString("SoundOn", "False");
        Run("wait 0.04");
        Assert.False(apache.transform.Find("Gun/HeliGunSound").gameObject.activeSelf);

        // After 13 more seconds the spawner has moved to one of the three spawn points, and the
        // Apache and its follower stand on it.
        Run("wait 13");
        Vector3 spawner = Find("HeliSpawner").transform.position;
        Assert.Contains(spawner.ToString(), new[] { "HeliSpawn1", "HeliSpawn2", "HeliSpawn3" }.Select(n => Find(n).transform.position.ToString()));
        Assert.Equal(spawner.ToString(), apache.transform.position.ToString());
        Assert.Equal(spawner.ToString(), Find("HeliFollower").transform.position.ToString());
    }

    [Fact]
    public void GunshipFiresOneBulletEachCycleWhileTheApacheFacesThePlayer()
    {
        GameObject shot = Find("gunshipBullet"), gunship = Find("Gunship");
        Run("wait 0.5");
        Assert.False(shot.activeSelf);
        Assert.False(gunship.transform.Find("Gun/muzzleFlash").gameObject.activeSelf);
        while (!HeliInstantiate.isRotateTowardsPlayer) Run("wait 0.02");
        Run("wait 0.02");
        Assert.True(gunship.transform.Find("Gun/muzzleFlash").gameObject.activeSelf);
        Assert.True(shot.activeSelf);
        Run("wait 0.1");
        // The shot is expected to travel within one degree of the gunship's facing.
        Assert.True(Vector3.Angle(shot.GetComponent<Rigidbody>().velocity, gunship.transform.forward) < 1);
        Run("wait 0.1");
        Assert.False(Find("TargetContainer").activeSelf);
        Assert.False(shot.activeSelf);
        Assert.Equal(1, Count("explosion(Clone)"));
        // By 1.8 seconds later the shot is back at its start point, becomes active again 0.04
        // seconds on, and its explosion has been removed after a further 1.2 seconds.
        Run("wait 1.8");
        Assert.Equal(new Vector3(60, 25, 60).ToString(), shot.transform.position.ToString());
        Run("wait 0.04");
        Assert.True(shot.activeSelf);
        Assert.Equal(1, Count("explosion(Clone)"));
        Run("wait 1.2");
        Assert.Equal(0, Count("explosion(Clone)"));
    }

    [Fact]
    public void PlayerStatsStartResetSaveAndDrain()
    {
        StopTank();
        Run("wait 0.02");
        PlayerProperties p = Properties;
        // A fresh player starts with 30 ammo, no armor or grenades and 1000 health.
        Assert.Equal((30, 0, 0, 1000f), (p.playerAmmos, p.playerArmorPower, p.playerGernadesHave, p.playerHealth));
        p.playerAmmos = 3;
        p.playerHealth = 10;
        Run("ui resetPlayerProperties");
        Assert.Equal((30, 1000f), (p.playerAmmos, p.playerHealth));
        Assert.Contains("print savePlayerProperties", Run("ui savePlayerProperties"));
        OrbController.isFire = true;
        // With OrbController.isFire set, health drains by 0.5 over 0.2 seconds.
        Run("wait 0.2");
        Assert.Equal(999.5f, p.playerHealth, 3);
    }
}
