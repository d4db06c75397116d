/*
 * Drives the menu scene, scene 0, through text commands and checks the stored sound setting, the
 * dialogs opened by Escape and buttons, store links and ad requests, the spinning helicopter with
 * its orbiting camera, and the ad button label. The "ui" commands press the named menu buttons,
 * and results are read from the log, PlayerPrefs, objects found by name and the drawn GUI.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    public MenuTests() { Start(0); }

    [Fact]
    public void SoundSettingIsStoredFlippedAndFollowed()
    {
        Run("wait 0.02");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("soundOn", Get<Image>("soundButton").sprite.name);
        Assert.True(Find("MenuAudio").activeSelf);

        // The first press turns sound off, so neither it nor the about button plays a click; the
        // second press turns it back on and its click is heard.
        string log = Run("ui soundBtnScript", "ui aboutBtnScript");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("soundOff", Get<Image>("soundButton").sprite.name);
        Assert.False(Find("MenuAudio").activeSelf);
        Assert.DoesNotContain("buttonClick", log);

        Assert.Contains("play one shot buttonClick on Menu", Run("ui soundBtnScript", "ui aboutBtnScript"));
        Assert.True(Find("MenuAudio").activeSelf);
    }

    [Fact]
    public void RaceButtonLoadsTheGame()
    {
        string log = Run("wait 0.02", "ui raceBtnScript");
        Assert.Contains("play one shot buttonClick", log);
        Assert.Contains("LoadLevel 1", log);
        Assert.NotNull(Find("Player"));
        Assert.Null(Find("Menu"));
    }

    [Fact]
    public void AboutDialogOpensAndEscapeClosesIt()
    {
        Run("ui aboutBtnScript");
        Assert.True(Find("aboutDialog").activeSelf);
        Run("key Escape");
        Assert.False(Find("aboutDialog").activeSelf);
        Assert.False(Find("ExitDialog").activeSelf);
    }

    [Fact]
    public void ExitDialogOpensClosesAndQuits()
    {
        Run("key Escape");
        Assert.True(Find("ExitDialog").activeSelf);
        Run("ui noBtnScript");
        Assert.False(Find("ExitDialog").activeSelf);
        Assert.Contains("Quit", Run("key Escape", "ui yesBtnScript"));
    }

    [Fact]
    public void StoreLinksOpenThenAskForAnAd()
    {
        Run("wait 0.02");
        // Each store button is expected to open a URL and then request an ad, in that order in the
        // log.
        Assert.Matches(@"OpenURL \S+details\?id=\S+\n\S+ ad requested: showAM", Run("ui rateBtnScript"));
        Assert.Matches(@"OpenURL \S+developer\?id=\S+\n\S+ ad requested: showAM", Run("ui moreBtnScript"));
    }

    [Fact]
    public void MenuAsksForAnAdWhenItOpens()
    {
        Assert.Contains("ad requested: showAM", Run("wait 0.02"));
    }

    [Fact]
    public void HelicopterSpinsAndCameraOrbitsAndZooms()
    {
        // The tilt is held for 0.06 seconds and then set back to level, so only those frames turn
        // the fans to 60 degrees and the camera to 359.1; one more frame with left held takes it
        // to 358.4.
        Vector3 tilt = new Vector3(0.3f, -0.2f, -0.93f);
        Input.acceleration = tilt;
        Run("wait 0.06");
        Input.acceleration = new Vector3(0, 0, -1);
        Assert.Equal(60, Find("backFan").transform.eulerAngles.x, 1);
        Assert.Equal(60, Find("topfan").transform.eulerAngles.z, 1);

        var orbit = Get<SmoothLookAt>("Main Camera");
        Assert.True(Vector3.Angle(orbit.getAccelerometer(tilt), new Vector3(0, 0, -1)) < 0.1f);
        Assert.Equal(360 - 0.9f, orbit.transform.eulerAngles.y, 2);
        orbit.left = true;
        Run("wait 0.02");
        Assert.Equal(360 - 1.6f, orbit.transform.eulerAngles.y, 2);

        // Scrolling 100 brings the camera to 10 units from the world origin and -100 takes it back
        // out to 15.
        Run("scroll 100");
        Assert.Equal(10, Distance(orbit.transform.position), 2);
        Run("scroll -100");
        Assert.Equal(15, Distance(orbit.transform.position), 2);
    }

    [Fact]
    public void ShowAdButtonSaysClickInThatFrame()
    {
        // The touch is expected to press Show Ads, whose label reads click only in that frame and
        // reverts on the next.
        Run("touch 150 570");
        Assert.Contains("Label (0, 0, 100, 100)  click", Shown);
        Run("wait 0.02");
        Assert.Contains("Show Ads", Shown);
        Assert.DoesNotContain("click", Shown);
    }

    /// <summary>
    /// Length of p from the world origin.
    /// </summary>
    static float Distance(Vector3 p) => (float)System.Math.Sqrt(p.x * p.x + p.y * p.y + p.z * p.z);
}
