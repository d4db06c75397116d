// The game's two scenes, built in code on the engine stand-in as the game's scenes hold them:
// build index 0 is the menu, 1 the game. Positions are in world units, the player looking along z.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index 0, "11", becomes heli11, the one under the crosshair. gunheliPower uses the same
    /// order.
    /// </summary>
    public static readonly string[] heliNames =
        { "11", "21", "22", "31", "32", "33", "41", "42", "43", "44", "51", "52", "53", "54", "55" };

    public static void Menu()
    {
        GameObject menuObject = Obj("Menu");
        menu mainMenu = menuObject.AddComponent<menu>();
        menuObject.AddComponent<AudioSource>();
        mainMenu.MenuAudio = Obj("MenuAudio");
        mainMenu.MenuAudio.AddComponent<AudioSource>().clip = Clip("menuMusic", 60);
        mainMenu.ExitDialog = Hidden(Obj("ExitDialog"));
        mainMenu.aboutDialog = Hidden(Obj("aboutDialog"));
        mainMenu.soundImage = Obj("soundButton").AddComponent<Image>();
        mainMenu.soundOn = new Sprite { name = "soundOn" };
        mainMenu.soundOff = new Sprite { name = "soundOff" };
        mainMenu.buttonClick = Clip("buttonClick", 0.2f);

        GameObject heli = Obj("MenuHelicopter");
        HeliMenuWingSpin spin = heli.AddComponent<HeliMenuWingSpin>();
        spin.backFan = Obj("backFan", heli, 0, 1, -6);
        spin.topfan = Obj("topfan", heli, 0, 2, 0);

        GameObject camera = Obj("Main Camera", null, 0, 0, -12.5f);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothLookAt>().target = heli.transform;

        Obj("AdButton").AddComponent<showAd>();
    }

    public static void Game()
    {
        GameObject player = Obj("Player", null, 0, 1, 0);
        player.tag = "Player";
        PlayerRotation game = player.AddComponent<PlayerRotation>();
        PlayerProperties properties = player.AddComponent<PlayerProperties>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Collider>().radius = 1.5f;
        // Tests move this object to change where the tank aims.
        Obj("PlayerSpawn", null, 0, 1, 0);
        // Tests expect its y to kick to 1.05 when the machine gun fires and settle back to 1.
        GameObject character = Obj("Character", null, 0, 1, 0);
        game.character = character.AddComponent<CharacterController>();

        GameObject camera = Obj("Main Camera", null, 0, 1, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<MouseLock>().SPlayerRotation = game;

        properties.SPlayerRotation = game;
        properties.GunMachine = Obj("GunMachine", camera, 0.3f, -0.3f, 0.8f);
        properties.AKGun = Obj("AKGun", properties.GunMachine, 0, 0, 0);
        properties.AKGun.AddComponent<Animation>().clips["Fire"] = 0.3f;
        properties.RL = Hidden(Obj("RL", camera, 0.3f, -0.3f, 0.8f));
        game.SPlayerProperties = properties;
        // Tests expect two flames and two bullets per shot, one for each of these positions.
        game.gunFireFlamePos = Obj("gunFireFlamePos", properties.GunMachine, -0.05f, 0, 0.6f);
        game.gunFireFlamePos2 = Obj("gunFireFlamePos2", properties.GunMachine, 0.05f, 0, 0.6f);
        game.rlRocket = Obj("rlRocket", properties.RL, 0, 0, 0.5f);
        game.rlRocket.AddComponent<Rigidbody>();
        game.prefebRLPartical = Hidden(Obj("rlPartical", properties.RL, 0, 0, 0.2f));

        game.gunFireFlame = Engine.Prefab(Obj("gunFireFlame"));
        game.gunBullet = Engine.Prefab(Obj("gunBullet"));
        game.gunBullet.AddComponent<Rigidbody>();
        game.prefebMetal = Engine.Prefab(Obj("metalEffect"));
        game.prefebWood = Engine.Prefab(Obj("woodEffect"));
        game.prefebTerrain = Engine.Prefab(Obj("terrainEffect"));
        game.prefabExplosion = Engine.Prefab(Obj("explosion"));
        game.wayPoint = Obj("wayPoint", null, 0, 0, 10);
        game.cameraPos = Obj("cameraPos", null, 0, 1, 0);

        // The game sets these three styles' font sizes, and tests expect 25, 39 and 64.
        game.guiSkin = new GUISkin { name = "gameSkin", customStyles = new[] { Style("label"), Style("title"), Style("score") } };
        game.texPause = Style("texPause");
        game.texRL = Style("texRL");
        game.texSecGun = Style("texSecGun");
        game.texResume = Style("texResume");
        game.texRestart = Style("texRestart");
        game.texMenu = Style("texMenu");
        game.FireSound = Clip("FireSound", 0.3f);
        game.EmptyBurstSound = Clip("EmptyBurstSound", 0.2f);
        game.RLFireSound = Clip("RLFireSound", 1);
        game.metalSound = Clip("metalSound", 0.3f);
        game.Bomb = Clip("Bomb", 1.5f);

        // One helicopter under the screen centre, the others spread out behind it.
        game.gunheliPower = new int[heliNames.Length];
        for (int i = 0; i < heliNames.Length; i++)
        {
            // Three machine-gun hits destroy a helicopter; a rocket destroys it at once.
            game.gunheliPower[i] = 3;
            // Rows of five at z 80: x = i % 5 * 20 - 40, y = 20 + i / 5 * 15 (integer division). i
            // = 7 ("42") gives (0, 35, 80). heli11 sits at eye height, 40 ahead.
            GameObject heli = i == 0 ? Obj("heli11", null, 0, 1, 40) : Obj("heli" + heliNames[i], null, i % 5 * 20 - 40, 20 + i / 5 * 15, 80);
            Sphere(heli, "Heli", 3);
        }
        // These sit a quarter turn apart around the player: Container at +x, Health at -z, Tower
        // at -x. Each 90° look to the right brings the next under the crosshair, in the order the
        // tests walk them.
        Sphere(Obj("Container", null, 40, 1, 0), "Container", 3);
        Sphere(Obj("Health", null, 0, 1, -40), "Health", 3);
        Sphere(Obj("Tower", null, -40, 1, 0), "Tower", 3);
        // From eye height 1, the Terrain centre is 11 down and 30 ahead, about 20° below the
        // horizon.
        Sphere(Obj("Terrain", null, 0, -10, 30), "Terrain", 4);

        // The tank's model lies on its side: x is 270 and its local y axis faces the player.
        GameObject tank = Obj("MiniTank", null, 20, 1, -20);
        tank.transform.rotation = Quaternion.Euler(270, 135, 0);
        MiniTankAI tankAI = tank.AddComponent<MiniTankAI>();
        tank.AddComponent<AudioSource>();
        tank.AddComponent<Collider>().radius = 2;
        tankAI.SPlayerRotation = game;
        tankAI.enemyAudio = Clip("enemyAudio", 1);
        tankAI.bulletPosition = Obj("bulletPosition", tank, 0, 2, 0).transform;
        GameObject tankBullet = Engine.Prefab(Obj("tankBullet"));
        tankBullet.AddComponent<Rigidbody>();
        tankBullet.AddComponent<Collider>().radius = 0.2f;
        tankBullet.AddComponent<MIniTanksBulletCollision>().playerObject = properties;
        tankAI.bullet = tankBullet.transform;

        GameObject apache = Obj("Apache");
        HeliMainWingSpin apacheSpin = apache.AddComponent<HeliMainWingSpin>();
        apache.AddComponent<AudioSource>().clip = Clip("apacheRotor", 5);
        apacheSpin.backFan = Obj("backFan", apache, 0, 1, -6);
        apacheSpin.topfan = Obj("topfan", apache, 0, 2, 0);
        // Tests look up these children by the paths Gun/muzzleFlash and Gun/HeliGunSound, so
        // renaming them breaks those lookups.
        GameObject apacheGun = Obj("Gun", apache, 0, -1, 2);
        Hidden(Obj("muzzleFlash", apacheGun, 0, 0, 1));
        Hidden(Obj("HeliGunSound", apacheGun, 0, 0, 0));
        Engine.Prefab(apache);
        // The spawner starts away from the three HeliSpawn points. Tests expect it, the Apache and
        // HeliFollower to end on one of them.
        GameObject spawner = Obj("HeliSpawner", null, -15, 25, 60);
        HeliInstantiate heliInstantiate = spawner.AddComponent<HeliInstantiate>();
        heliInstantiate.heliPrefab = apache;
        heliInstantiate.SPlayerRotation = game;
        spawner.AddComponent<HeliSpawnMoment>().HeliSpawn = new[]
        {
            Obj("HeliSpawn1", null, -30, 25, 60), Obj("HeliSpawn2", null, 30, 25, 60), Obj("HeliSpawn3", null, 0, 30, 90)
        };
        Obj("HeliFollower").AddComponent<folowHeli>();

        // The gunship looks at its target container and shoots from 5 units above its muzzle.
        GameObject target = Sphere(Obj("TargetContainer", null, 60, 1, 100), "Container", 6);
        GameObject gunship = Obj("Gunship", null, 60, 20, 60);
        // From (60, 20, 60) to (60, 1, 100) is 19 down and 40 ahead, so the gunship pitches down
        // about 25°.
        gunship.transform.rotation = Quaternion.LookRotation(target.transform.position - gunship.transform.position);
        aa gunshipGun = gunship.AddComponent<aa>();
        gunshipGun.backFan = Obj("backFan", gunship, 0, 1, -6);
        gunshipGun.topfan = Obj("topfan", gunship, 0, 2, 0);
        gunshipGun.heliMuzzelFlash = Hidden(Obj("muzzleFlash", Obj("Gun", gunship, 0, 0, 0), 0, 0, 0));
        // It sits under the flash rather than beside it, so the sound object is active in the
        // hierarchy only while the flash is.
        Obj("HeliGunSound", gunshipGun.heliMuzzelFlash, 0, 0, 0);
        gunshipGun.targetPoint = target;
        // One bullet object, hidden and reused; tests expect it back at this spot each cycle.
        gunshipGun.prefebgunBullet = Hidden(Obj("gunshipBullet", null, 60, 25, 60));
        gunshipGun.prefebgunBullet.AddComponent<Rigidbody>();
        gunshipGun.prefebgunBullet.AddComponent<Collider>();
        bullet shot = gunshipGun.prefebgunBullet.AddComponent<bullet>();
        shot.bo = shot.transform;
        shot.prefebExplosion = game.prefabExplosion;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        // localPosition is set after the parent, so x, y and z are always relative to the parent.
        if (parent != null) made.transform.parent = parent.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Hidden(GameObject made)
    {
        made.SetActive(false);
        return made;
    }

    static GameObject Sphere(GameObject made, string tag, float radius)
    {
        made.tag = tag;
        made.AddComponent<Collider>().radius = radius;
        return made;
    }

    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    static GUIStyle Style(string name) => new GUIStyle { name = name };
}
