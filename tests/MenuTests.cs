/*
 * Runs the menu scenes: starting and quitting, the settings sliders and their saved preferences,
 * the credits scroll and the effects demo's browsing keys.
 */
using UnityEngine;
using Xunit;
using static Play;

// The menus, the settings, the credits and the effects browser.
public class MenuTests
{
    [Fact]
    public void NewGameLoadsTheLevelInRoomZeroAndQuitEndsTheGame()
    {
        Start();
        Canvas loading = Get<Canvas>("Loading");
        Do("click New Game");
        Assert.True(loading.enabled);
        Assert.True(Shows("scene Game"));
        Assert.True(GameObject.Find("Room 0").activeSelf);
        // A new game opens with Room 0 active and the player at the origin.
        Assert.Equal(Vector3.zero, Place);

        Start();
        Do("click Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void SettingsAreSavedResetToDefaultsAndUsedInTheGame()
    {
        Start();
        Do("slide Volume 0.3", "slide Music 0.2", "slide Mouse Sensitivity 5");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("Volume"));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("BGM"));
        // The Music slider is stored under BGM and Mouse Sensitivity under MSen.
        Assert.Equal(5f, PlayerPrefs.GetFloat("MSen"));
        Assert.Equal(0.3f, Get<AudioSource>("Menu Music").volume);

        Do("click New Game", "wait 0.5", "axis Mouse X 2", "axis Mouse X 0");
        Assert.Equal(0.3f, AudioListener.volume);
        // At sensitivity 5, a Mouse X of 2 turns the player by 10 degrees.
        Assert.Equal(10f, GameObject.Find("Player1").transform.eulerAngles.y, 1);

        Start();
        Do("slide Volume 0.3", "click Defaults");
        // Defaults puts both volumes at 0.75 and sensitivity at 2.5 out of 10, and saves them.
        Assert.True(Shows("slider Volume: 0.75/1") && Shows("slider Music: 0.75/1") && Shows("slider Mouse Sensitivity: 2.5/10"));
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("Volume"));
    }

    [Fact]
    public void CreditsScrollWhileShownAndStartAgainWhenHidden()
    {
        Start();
        Transform credits = GameObject.Find("Credits Text").transform;
        Do("click Credits", "wait 1");
        Assert.True(credits.position.y > 20);
        Do("click Credits Back");
        // Hiding the credits returns the text to y = 0.
        Assert.Equal(0, credits.position.y);
    }

    [Fact]
    public void EffectsBrowserStepsThroughCategoriesAndEffects()
    {
        Start("GE_Elementals_Demo");
        Assert.True(Shows("text Text Category_Name: FIRE") && Shows("text Text Particle_Name: (1/2) Fire Ball"));
        Do("press RightArrow");
        Assert.True(Shows("text Text Particle_Name: (2/2) Fire Wall"));
        Do("press UpArrow");
        // Right steps through a category's effects and Up moves to the next category.
        Assert.True(Shows("text Text Category_Name: DARKNESS") && Shows("text Text Particle_Name: (1/2) Shadow Orb"));
        foreach (string show in new[] { "press Space", "press Mouse0" })
        {
            GameObject shown = GameObject.Find("Shadow Orb(Clone)");
            Do(show);
            // Space and Mouse0 each destroy the shown effect and make a new one.
            Assert.False(shown);
            Assert.True(GameObject.Find("Shadow Orb(Clone)"));
        }
    }
}
