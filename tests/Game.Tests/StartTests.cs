/*
 * Starts the game in its first-run and returning-player states and checks the start page, its
 * guide mask, the logo, the music, the ad and purchase calls, and what survives a quit. The last
 * test sends console input with missing numbers straight to Program.Main.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstRunOpensTheStartMenuWithTheGuide()
    {
        // With the guide on, the start page is active, the StartAnimation page is not, and both
        // the page mask and the BackButtonImage mask are showing.
        Start(firstRun: true);

        Transform start = Page("StartScene");
        Assert.True(start.gameObject.activeSelf);
        Assert.False(GameObject.Find("Canvas").transform.Find("StartAnimation").gameObject.activeSelf);
        Assert.True(start.Find("mask").gameObject.activeSelf);
        Assert.True(GameObject.Find("BackButtonImage").transform.Find("mask").gameObject.activeSelf);
        Assert.Equal("English", start.Find("logo").GetComponent<Image>().sprite.name);
        Assert.True(AudioManager.instance.transform.Find("music").GetComponent<AudioSource>().isPlaying);
        Assert.Contains("ADManager.Showbanner", Host.Calls);
        // Host.Calls is searched for exact strings, so a call made with arguments would need its
        // arguments written into the expected text.
        Assert.Contains("IapAdapter.checkIAP", Host.Calls);
    }

    [Fact]
    public void ReturningPlayerGetsNoGuide()
    {
        Start();

        Assert.True(IsOpen("StartScene"));
        Assert.False(Page("StartScene").Find("mask").gameObject.activeSelf);
    }

    [Fact]
    public void ReturningPlayerKeepsWhatWasSavedBeforeQuitting()
    {
        // The clicks follow the guide from the start menu through Oceania and Australia into the
        // flag game, then a press and release on the screen, before the quit.
        Start(firstRun: true);
        Click("mask/btn_play");
        Click("mask/btn_oceania");
        Click("mask/btn_australia");
        Click("Main/mask/btn_flag");
        Host.Press(500, 300);
        Host.Release();
        Host.Quit();

        // firstRun is passed again after the reset, yet the guide mask stays hidden, so the
        // progress saved before Quit has to outlast ResetStatics.
        ResetStatics();
        Start(firstRun: true);
        Assert.False(Page("StartScene").Find("mask").gameObject.activeSelf);
    }

    [Fact]
    public void StartAnswersCommandsWithoutTheirNumbersWithItsCommandList()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Three of the four lines lack numbers: press has one, move has none and wait has none.
        Console.SetIn(new StringReader("press 500\nmove\nwait\nquit\n"));
        Console.SetOut(output);
        // Only Console.Out is put back afterwards; the StringReader stays as Console.In.
        try { Program.Main(); }
        finally { Console.SetOut(console); }
        // Splitting on the command-list text gives one more piece than it has matches, so three
        // printed lists give four pieces, and 4 - 1 = 3.
        Assert.Equal(3, output.ToString().Split("commands: click PATH").Length - 1);
    }
}
