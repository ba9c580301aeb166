/*
 * Plays the three menu scenes and checks where each leads: MainMenu to Level 1, to Controls or to
 * a quit request; Controls to Level 1 on any key; End back to MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuHighlightsEntriesAndStartsOrQuits()
    {
        Play.Load("MainMenu");
        GameObject image = GameObject.Find("Start").transform.Find("Image").gameObject;
        Play.Do("hover Start");
        Assert.True(image.activeSelf && image.GetComponent<Image>().enabled);
        Play.Do("leave Start");
        // Leaving must hide the image both ways: the object inactive and the Image disabled.
        Assert.False(image.activeSelf || image.GetComponent<Image>().enabled);

        Play.Do("2 Submit=1");
        Assert.Equal("Level 1", Engine.SceneName);

        Play.Load("MainMenu");
        Play.Do("click Start");
        Assert.Equal("Controls", Engine.SceneName);

        Play.Load("MainMenu");
        Play.Do("click Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ControlsScreenWaitsForAnyKey()
    {
        Play.Load("Controls");
        Play.Do("10");
        Assert.Equal("Controls", Engine.SceneName);
        Play.Do("1 Fire1=1");
        Assert.Equal("Level 1", Engine.SceneName);
    }

    [Fact]
    public void EndScreenReturnsToMenuAfterSevenSeconds()
    {
        Play.Load("End");
        // At 0.02 s per frame, 345 frames are 6.9 s; 10 more reach 7.1 s.
        Play.Do("345");
        Assert.Equal("End", Engine.SceneName);
        Play.Do("10");
        Assert.Equal("MainMenu", Engine.SceneName);
    }
}
