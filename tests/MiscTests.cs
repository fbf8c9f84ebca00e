/*
 * Tests sound settings, chart placement and background blur, and the small helper utilities
 * against fully built scenes. Each test starts from the Play helpers, then clicks named objects
 * and reads singleton state, scene objects or captured host output.
 */
using System;
using System.IO;
using garlavio;
using StandIn;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

/// <summary>
/// Sound, the chart's layout and blur, and the helpers.
/// </summary>
public class MiscTests
{
    [Fact]
    public void SoundSwitchesSetTheMixersAndAreKeptAcrossSaveAndLoad()
    {
        Play.NewGame();
        // Capturing the host output in a StringWriter lets the test check that the buy click plays
        // only its own sound.
        StringWriter output = new StringWriter();
        Host.Output = output;
        Play.Click("Buy");
        Assert.Contains("♪ _Sound_Buy_Button", output.ToString());
        Assert.DoesNotContain("♪ _Sound_Sell_Button", output.ToString());

        Play.Click("BgmOff");
        Play.Click("SfxOff");
        // Off sets a mixer volume to -80 and on sets it to 0; BGM stays off while SFX is turned
        // back on, so the reload below checks one setting of each kind.
        Assert.True(Singleton<SoundManager>.Instance._BGMMixer.GetFloat("BGMVol", out float volume) && volume == -80f);
        Assert.True(Singleton<SoundManager>.Instance._SFXMixer.GetFloat("SFXVol", out volume) && volume == -80f);
        Play.Click("SfxOn");
        Assert.True(Singleton<SoundManager>.Instance._SFXMixer.GetFloat("SFXVol", out volume) && volume == 0f);

        // Escape then QuitYes saves; reloading the Game scene must restore both switches and the
        // BGM mixer at -80.
        Host.PressKey(KeyCode.Escape);
        Play.Click("QuitYes");
        Host.LoadScene("Game");

        Assert.False(Singleton<SettingManager>.Instance._IsBGMOn);
        Assert.True(Singleton<SettingManager>.Instance._IsSFXOn);
        Assert.True(Singleton<SoundManager>.Instance._BGMMixer.GetFloat("BGMVol", out volume) && volume == -80f);
    }

    [Fact]
    public void ChartPointsFollowTheScreenAspectAndTheStoryBackgroundIsBlurred()
    {
        Play.Start();
        Assert.Equal(3.4f, Host.Find("TopPoint").transform.position.y, 3);
        Assert.Equal(-1.3f, Host.Find("LowPoint").transform.position.y, 3);
        Assert.Equal(3.4f, Host.Find("_ChartMaxPoint").transform.position.y, 3);
        Host.RunFrame();
        Assert.Equal(1f, Play.Get<UnityEngine.UI.Image>("StoryBackground").material.GetFloat("_Radius"));

        // The Game builder is swapped for one that sets a 0.75 aspect, which moves the top point
        // from 3.4 down to 2.2.
        Host.RegisterScene("Game", () => { Scenes.BuildGame(); Camera.main.aspect = 0.75f; });
        Host.LoadScene("Game");
        Assert.Equal(2.2f, Host.Find("TopPoint").transform.position.y, 3);
        Assert.Equal(-0.6f, Host.Find("_ChartMinPoint").transform.position.y, 3);
        // Puts back the usual scene builders so the narrow aspect does not carry into later loads.
        Scenes.Register();
    }

    [Fact]
    public void HelpersBuildFullUiObjectsAndMeasureTime()
    {
        Play.Title();
        Transform parent = new GameObject("Parent").transform;
        RectTransform panel = RectTransformUtil.CreateFullUIObject("Panel", parent);
        Assert.Equal("Panel", panel.name);
        Assert.Same(parent, panel.parent);
        Assert.Equal(Vector2.zero, panel.anchorMin);
        Assert.Equal(Vector2.one, panel.anchorMax);
        Assert.Equal(Vector2.zero, panel.sizeDelta);

        Assert.InRange(TimeUtil.SecondsFrom(DateTime.Now.AddSeconds(-10)), 9.9, 11);
        Assert.True(TimeUtil.SecondsFrom(DateTime.Now.AddMinutes(1)) < 0);
        // Ticks are 100 ns, so Ticks / 10000 is milliseconds; the helper, read first, may trail it
        // by up to one second but never lead it.
        Assert.InRange(TimeUtil.NowMilliseconds - DateTime.Now.Ticks / 10000, -1000, 0);
        Assert.Matches(@"^\d\d:\d\d:\d\d", TimeUtil.NowText);
        Assert.Equal("1234567", Global.GetMoneyText(1234567));
    }
}
