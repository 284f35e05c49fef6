/*
 * Exercises the menu-side MonoBehaviours by building each screen's objects with Make, wiring their
 * public fields by hand, and driving them with Host frames, clicks and direct calls to button
 * methods. Most tests check that the scene is still Test just before a delay and has changed just
 * after it, which pins each screen's load time to within a tenth or two of a second. Other checks
 * read the PlayerPrefs keys the screens write, the sprites and positions they show, the singleton
 * base's log messages and Init count, and Time.timeScale under pause.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu screens: opening, language, magic class, title, review, reset, pause, stage intro.</summary>
public class MenuTests : SceneTest
{
    static T Btn<T>(string name) where T : Component
    {
        // Each button gets an AudioSource and a Button beside its script; the tests read these to
        // see whether the button still accepts presses and whether its sound plays.
        return Make(name, typeof(AudioSource), typeof(Button), typeof(T)).GetComponent<T>();
    }

    static OpManager Opening()
    {
        var op = Make("OpManager", typeof(AudioSource), typeof(OpManager)).GetComponent<OpManager>();
        op.textbox = Make("textbox");
        op.text0 = Make("text0");
        op.face = Make("face", typeof(SpriteRenderer));
        Stage.Fill(op);
        return op;
    }

    [Fact]
    public void OpeningShowsLinesAndMarksAndAClickSkipsToLanguage()
    {
        OpManager op = Opening();
        var back = Make("OpedBack", typeof(OpedBack));
        var face = op.face.GetComponent<SpriteRenderer>();
        // Timeline: at 5 s, text1 appears with the arisa1 face and text0 is gone; by 10 s, text1
        // has gone and the face is master1; by about 30 s, the face is master2, the three element
        // marks are shown and OpedBack has turned.
        Host.Run(5.1f);
        Assert.NotNull(GameObject.Find("text1(Clone)"));
        Assert.True(op.text0 == null);
        Assert.Same(op.arisa1, face.sprite);
        Host.Run(5f);
        Assert.Same(op.master1, face.sprite);
        Assert.Null(GameObject.Find("text1(Clone)"));
        Host.Run(20.2f);
        Assert.Same(op.master2, face.sprite);
        Assert.All(new[] { "firemark", "icemark", "thundermark" }, m => Assert.NotNull(GameObject.Find(m + "(Clone)")));
        Assert.NotEqual(0f, back.transform.rotation.z);

        // A click skips the opening: the OpManager's sound starts at once, and LanguageScene loads
        // 2 s later.
        Input.Click(Vector3.zero);
        Host.Frame();
        Assert.True(op.GetComponent<AudioSource>().isPlaying);
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("LanguageScene", Scene);
    }

    [Fact]
    public void OpeningSecondClickQueuesNoSecondLoad()
    {
        // With PLAYER_LEVEL 2 the skip leads to Title. A second click 1 s into the wait must not
        // replay the sound or restart the timer, so Title still loads 2 s after the first click.
        PlayerPrefs.SetInt("PLAYER_LEVEL", 2);
        OpManager op = Opening();
        Input.Click(Vector3.zero);
        Host.Frame();
        Host.Run(1f);
        Input.Click(Vector3.zero);
        Host.Frame();
        Assert.Equal(1, op.GetComponent<AudioSource>().playCount);
        Host.Run(0.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.1f);
        Assert.Equal("Title", Scene);
    }

    [Fact]
    public void LanguageIsSavedAndSelectWayLoadsTwoSecondsLater()
    {
        var jp = Btn<LanguageButton>("JpButton");
        var en = Btn<LanguageButton>("EnButton");
        jp.Jpbutton();
        Assert.Equal("jp", PlayerPrefs.GetString("LANGUAGE"));
        en.Enbutton();
        Assert.Equal("en", PlayerPrefs.GetString("LANGUAGE"));
        // Each call saves its language code at once. After a press both buttons are locked, and
        // SelectWay loads 2 s later.
        Assert.False(jp.GetComponent<Button>().interactable || en.GetComponent<Button>().interactable);
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("SelectWay", Scene);
    }

    // Fire, Ice, Thunder, Decide, Back
    static Button[] SelectWay(out SelectWayButton sel)
    {
        Button[] b = new[] { "FireButton", "IceButton", "ThunderButton", "DecideButton", "BackButton" }
            .Select(n => Make(n, typeof(Button)).GetComponent<Button>()).ToArray();
        Make("WhatIs", typeof(Image)).transform.position = new Vector3(16, 0, 90);
        Make("name", typeof(Text));
        Make("about", typeof(Text));
        var m = Make("SelectButtonManager", typeof(SelectButtonManager)).GetComponent<SelectButtonManager>();
        (m.firebutton, m.icebutton, m.thunderbutton, m.decidebutton, m.backbutton) = (b[0], b[1], b[2], b[3], b[4]);
        sel = Make("SelectWay", typeof(AudioSource), typeof(SelectWayButton)).GetComponent<SelectWayButton>();
        // One frame lets the screen's start-up run, and the test after this call checks the keys
        // that start-up wrote.
        Host.Frame();
        return b;
    }

    [Fact]
    public void MagicClassIsChosenShownAndDecided()
    {
        PlayerPrefs.SetInt("PLAYER_LEVEL", 4);
        PlayerPrefs.SetInt("EXP", 30);
        PlayerPrefs.SetInt("MAISU", 3);
        Button[] b = SelectWay(out SelectWayButton sel);
        // Start-up with level 4, EXP 30 and MAISU 3 sets ZANKI and NOW_ZANKI to 3 and MAISU to 1.
        Assert.Equal((3, 3, 1), (PlayerPrefs.GetInt("ZANKI"), PlayerPrefs.GetInt("NOW_ZANKI"), PlayerPrefs.GetInt("MAISU")));
        // PLAYER_HP becomes 1, MAGIC_DAMAGE 1.5, PLAYER_LEVEL 1 and EXP 0; the -1 default shows
        // that EXP was written as 0 rather than deleted.
        Assert.Equal((1f, 1.5f, 1, 0), (PlayerPrefs.GetFloat("PLAYER_HP"), PlayerPrefs.GetFloat("MAGIC_DAMAGE"), PlayerPrefs.GetInt("PLAYER_LEVEL"), PlayerPrefs.GetInt("EXP", -1)));
        sel.BackButton();
        Host.Frame();
        // Back before any choice leaves the element buttons usable.
        Assert.True(b[0].interactable);

        sel.FireButton();
        Host.Frame();
        Assert.Equal("fire", PlayerPrefs.GetString("MAGIC_ATTRIBUTE"));
        Assert.Equal("紅蓮の魔術師", GameObject.Find("name").GetComponent<Text>().text);
        Assert.StartsWith("燃え盛る火", GameObject.Find("about").GetComponent<Text>().text);
        Assert.Equal(new Color(1, 0, 0, 1), GameObject.Find("WhatIs").GetComponent<Image>().color);
        // Choosing fire stores the attribute, fills the name, about text and red WhatIs, and locks
        // all five buttons while the panel slides.
        Assert.DoesNotContain(b, x => x.interactable);
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, -8.9f, 90), b[1].transform.position);
        Assert.Equal(new Vector3(0, -4.5f, 90), b[4].transform.position);
        Assert.Equal(2.2f, GameObject.Find("WhatIs").transform.position.x);
        // After 1.1 s the ice button has slid down to y -8.9, back has risen to -4.5, WhatIs sits
        // at x 2.2, and only back is usable again.
        Assert.True(b[4].interactable && !b[0].interactable);

        sel.BackButton();
        Host.Run(1.1f);
        Assert.Equal(new Vector3(0, 0, 90), b[1].transform.position);
        Assert.Equal(new Vector3(0, -6.2f, 90), b[4].transform.position);
        // Back reverses the slide: ice returns to y 0, back returns to -6.2, and the element
        // buttons unlock.
        Assert.True(b[0].interactable && b[1].interactable);

        // Deciding loads Title 1.5 s later, which falls between the 1.4 s and 1.6 s checks.
        sel.DecideMagic();
        Host.Run(1.4f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Title", Scene);
    }

    [Theory]
    [InlineData("jp", "紅蓮の魔術師", "氷結の魔女", "閃光の奇術師")]
    [InlineData("en", "Fire Master", "Ice Master", "Thunder Master")]
    public void MagicClassNamesFollowTheLanguage(string language, string fire, string ice, string thunder)
    {
        PlayerPrefs.SetString("LANGUAGE", language);
        SelectWay(out SelectWayButton sel);
        var name = GameObject.Find("name").GetComponent<Text>();
        // Only English sets a font on the name Text; with Japanese, the font stays null.
        Assert.Equal(language == "en", name.font != null);
        sel.FireButton();
        Assert.Equal(fire, name.text);
        sel.IceButton();
        Assert.Equal(ice, name.text);
        sel.ThunderButton();
        Assert.Equal(thunder, name.text);
    }

    [Fact]
    public void TitleResetsTheRunBringsTheMenuAndItsButtonsAct()
    {
        // Every key starts at 3 so that the start-up reset is visible: STAGE becomes 1, and the -1
        // default in the check below shows the others are written as 0, not deleted.
        foreach (string k in new[] { "STAGE", "NOWSCORE", "STAGE1", "STAGE2", "STAGE3", "STAGE4", "STAGE5" }) PlayerPrefs.SetInt(k, 3);
        Make("TitleManager", typeof(TitleManager));
        var title = Make("Title", typeof(SpriteRenderer), typeof(AudioSource), typeof(Titletext_2)).GetComponent<Titletext_2>();
        title.bg = Make("bg");
        title.menupanel = Make("MenuPanel");
        title.menupanel.transform.position = new Vector3(0, -10, 0);
        var start = Btn<TitleButtonManager>("StartButton");
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("STAGE"));
        Assert.All(new[] { "NOWSCORE", "STAGE1", "STAGE2", "STAGE3", "STAGE4", "STAGE5" }, k => Assert.Equal(0, PlayerPrefs.GetInt(k, -1)));

        Input.Click(Vector3.zero);
        Host.Run(1.9f);
        // A click brings the menu panel from y -10 to the origin after 2 s, not before.
        Assert.Equal(-10f, title.menupanel.transform.position.y);
        Host.Run(0.2f);
        Assert.Equal(Vector3.zero, title.menupanel.transform.position);

        start.StartButton();
        // StartButton locks itself and loads Start1 after 1 s. The later buttons are freshly made,
        // each with its own delay of about a second.
        Assert.False(start.GetComponent<Button>().interactable);
        Host.Run(0.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Start1", Scene);
        Btn<TitleButtonManager>("SkillTreeButton").SkillTreeButton();
        Host.Run(1.1f);
        Assert.Equal("SkillTree", Scene);
        PlayerPrefs.SetInt("ENDED", 1);
        Btn<TitleButtonManager>("EndButton").EndButton();
        // EndButton saves PlayerPrefs at once: the file named by UNITY_PLAYERPREFS already holds
        // ENDED before the quit is requested a second later.
        Assert.Contains("ENDED", File.ReadAllText(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")));
        Host.Run(1.1f);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ReviewButtonOpensTheStorePage()
    {
        Make("ReviewManager", typeof(ReviewManager));
        Btn<TitleButtonManager>("ReviewButton").ReviewButton();
        // The store page opens about a second after the review button is pressed.
        Host.Run(1.1f);
        Assert.Equal("market://details?id=com.examplestudio.app", Application.openedURL);
    }

    [Fact]
    public void SingletonLogsADuplicateAndAMissingInstance()
    {
        // Console.Error is swapped for a StringWriter so that the singleton's messages can be
        // searched; finally puts the old writer back even if an assert fails.
        TextWriter old = Console.Error;
        var err = new StringWriter();
        Console.SetError(err);
        try
        {
            var first = Make("R1", typeof(ReviewManager)).GetComponent<ReviewManager>();
            Make("R2", typeof(ReviewManager));
            Assert.Contains("ReviewManager is duplicated", err.ToString());
            // The second ReviewManager is reported but does not replace the first as Instance.
            Assert.Same(first, ReviewManager.Instance);
            // Clearing the scene removes the instance, so reading Instance gives null and logs
            // that it is missing.
            Host.Clear("Test");
            Assert.Null((object)ReviewManager.Instance);
            Assert.Contains("ReviewManager is nothing", err.ToString());
        }
        finally
        {
            Console.SetError(old);
        }
    }

    class Probe : SingletonMonoBehaviour<Probe>
    {
        public int inits;
        /// <summary>
        /// Counting Init calls shows whether the base class runs it only once, even when
        /// InitIfNeeded is called again after the object is made.
        /// </summary>
        protected override void Init() { inits++; }
    }

    [Fact]
    public void InitRunsOnce()
    {
        var p = Make("Probe", typeof(Probe)).GetComponent<Probe>();
        p.InitIfNeeded();
        Assert.Same(p, Probe.Instance);
        Assert.Equal(1, p.inits);
    }

    [Fact]
    public void ResetDeletesEverySaveAndLoadsTheFirstScreen()
    {
        // A string, an int and a float are saved so that the reset is seen to delete keys of every
        // type before NCMBScene loads 2 s later.
        PlayerPrefs.SetString("PLAYER_NAME", "Mika");
        PlayerPrefs.SetInt("PLAYER_LEVEL", 5);
        PlayerPrefs.SetFloat("LUCK", 2);
        Make("Reset", typeof(AudioSource), typeof(ResetButton)).GetComponent<ResetButton>().ResetData();
        Assert.False(PlayerPrefs.HasKey("PLAYER_NAME") || PlayerPrefs.HasKey("PLAYER_LEVEL") || PlayerPrefs.HasKey("LUCK"));
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("NCMBScene", Scene);
    }

    [Fact]
    public void PauseStopsTimeMovesItsTextAndLocksTheButtons()
    {
        var pause = Make("PauseButton", typeof(AudioSource), typeof(PauseButton)).GetComponent<PauseButton>();
        pause.transform.position = new Vector3(1, 2, 0);
        pause.ptext = Make("PauseText");
        var buttons = Make("Controller", typeof(Controller)).GetComponent<Controller>();
        Host.Frame();
        buttons.RightButton();
        pause.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        // Each pause toggle lifts PauseText by 5 from the button's y of 2: to 7, then to 12.
        Assert.Equal(new Vector3(1, 7, 0), pause.ptext.transform.position);
        buttons.LeftButton();
        // LeftButton is ignored while paused, so PLookat still holds the 1 from the earlier
        // RightButton; after resuming, the same press turns it to -1.
        Assert.Equal(1, PlayerController.PLookat());
        pause.PauseGame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(1, 12, 0), pause.ptext.transform.position);
        buttons.LeftButton();
        Assert.Equal(-1, PlayerController.PLookat());
    }

    [Fact]
    public void StageIntroLoadsStageOneOrItsBossAfterThreeSeconds()
    {
        PlayerPrefs.SetInt("STAGE", 4);
        Make("Stage1Start", typeof(Stage1Start));
        // Stage1Start resets STAGE to 1 on its first frame and loads Stage1 3 s later.
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("STAGE"));
        Host.Run(2.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Stage1", Scene);
        // Once STAGE1 is 1, a fresh intro loads boss1 instead after the same 3 s.
        PlayerPrefs.SetInt("STAGE1", 1);
        Make("Stage1Start", typeof(Stage1Start));
        Host.Run(3.1f);
        Assert.Equal("boss1", Scene);
    }
}
