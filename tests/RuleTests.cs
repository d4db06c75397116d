/*
 * xUnit tests that drive the game through the static Play helpers. The constructor starts a
 * session and stops the tank before each test. Each test then runs scripted steps, reads component
 * state or the returned log, and asserts on it.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    public RuleTests() { Start(1, "True"); StopTank(); }

    PlayerRotation Game => Get<PlayerRotation>("Player");

    [Fact]
    public void GunTakesEachHelicopterNamesOwnSlotAndExplodesOnlyWhenItReachesZero()
    {
        GameObject heli = Find("heli11");
        Run("wait 0.02");
        for (int i = 0; i < Scenes.heliNames.Length; i++)
        {
            // Renaming the one helicopter sends each shot to slot i, so every slot ending at 2
            // shows no shot reached another slot.
            heli.name = "heli" + Scenes.heliNames[i];
            Run(Fire, "wait 0.4");
            Assert.Equal(2, Game.gunheliPower[i]);
        }
        Assert.All(Game.gunheliPower, power => Assert.Equal(2, power));

        heli.name = "heli11";
        // From 1, a shot reaches zero, which must play Bomb and deactivate the helicopter.
        Game.gunheliPower[0] = 1;
        Assert.Contains("play Bomb", Run(Fire, "wait 0.4"));
        Assert.False(heli.activeSelf);
        heli.SetActive(true);
        // A later shot takes the power to -1 with no Bomb, so the explosion fires only on reaching
        // zero.
        Assert.DoesNotContain("play Bomb", Run(Fire, "wait 0.4"));
        Assert.Equal(-1, Game.gunheliPower[0]);
        Assert.True(heli.activeSelf);
    }

    [Fact]
    public void RocketTapsAreSpacedByWholeSeconds()
    {
        Run("wait 1.88", RLButton);
        string log = Run(Fire, Fire, "wait 0.06", Fire, Fire);
        // Four taps within 0.06 s must yield only two rocket sounds.
        Assert.Equal(2, Regex.Matches(log, "play RLFireSound").Count);
    }

    [Fact]
    public void MouseLockFoldsOneTurnThenClampsTheYaw()
    {
        var look = Get<MouseLock>("Main Camera");
        Run("touch 300 300 800 0");
        Assert.Equal(40, look.rotationX);
        Run("touch 300 300 -1600 0");
        Assert.Equal(-360, look.rotationX);
    }

    [Fact]
    public void OrbitClampAngleFoldsOneTurnThenClamps()
    {
        // 400 folds one turn to 40, and -380 folds to -20, both inside the range; 100 and -50
        // clamp to the limits.
        Assert.Equal(40, SmoothLookAt.ClampAngle(400, -40, 80));
        Assert.Equal(-20, SmoothLookAt.ClampAngle(-380, -40, 80));
        Assert.Equal(80, SmoothLookAt.ClampAngle(100, -40, 80));
        Assert.Equal(-40, SmoothLookAt.ClampAngle(-50, -40, 80));
    }

    [Fact]
    public void HealthBarIsAShareOfOneThousandAndFullAtAPickup()
    {
        var properties = Get<PlayerProperties>("Player");
        Run("wait 0.02");
        properties.playerHealth = 500;
        Run("wait 0.02");
        Assert.Contains("DrawTexture (48.6, 39.2, 97.2, -18) clockFG", Shown);
        properties.playerHealth = 1000;
        Run("wait 0.02");
        Assert.Contains("DrawTexture (48.6, 39.2, 199.2, -18) clockFG", Shown);
    }
}
