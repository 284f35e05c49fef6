/*
 * Checks the four skill trees, the tree menu and SkillLevelUp. The nested Tree class builds one
 * tree from parallel tables picked by kind: the name suffix, the controller type and the manager
 * type. It fills the controller's public fields by reflection and gives every button a manager
 * whose button field points back to the controller; clicks go through that manager's OnClick.
 * Screen clears the scene and builds a tree, so its first frame redraws only from saved prefs. The
 * tests measure each skill's cost from the SP label and compare what learning opened with what a
 * redraw opens.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SkillTreeTests : SceneTest
{
    /// <summary>
    /// The same index picks one tree's suffix, controller and manager; kind 0 has the empty suffix.
    /// </summary>
    static readonly string[] Sfx = { "", "F", "I", "T" };
    static readonly Type[] Controllers = { typeof(SkillButtonController), typeof(SkillButtonControllerF), typeof(SkillButtonControllerI), typeof(SkillButtonControllerT) };
    static readonly Type[] Managers = { typeof(SkillGetManager), typeof(SkillGetManagerF), typeof(SkillGetManagerI), typeof(SkillGetManagerT) };

    /// <summary>
    /// One tree of the screen as the scene holds it: skill buttons (only skill 0 open), master, empty
    /// "LineN" images and "TextN" labels, skillinfo, and the YourSkillPoint label with the saved points.
    /// </summary>
    class Tree
    {
        public Button[] skill = new Button[30];
        public Button master;
        /// <summary>
        /// One line fewer than the 30 skills.
        /// </summary>
        public Image[] line;
        public Text[] label;
        public Text info, sp;
        public Component ctrl;
        readonly Type mgr;

        public Tree(int kind, int points)
        {
            PlayerPrefs.SetInt("SKILL_POINT", points);
            string s = Sfx[kind];
            mgr = Managers[kind];
            ctrl = new GameObject("Tree").AddComponent(Controllers[kind]);
            // Each button is kept here and also set in the controller field of the same name.
            for (int i = 0; i < 30; i++) Set("skill" + i, skill[i] = Button("skill" + i + s));
            Set("masterB", master = Button("master" + s));
            // Only skill 0 starts clickable; every other button starts disabled.
            skill[0].interactable = true;
            line = Enumerable.Range(0, 29).Select(i => new GameObject("Line" + i + s).AddComponent<Image>()).ToArray();
            // Lines start empty, so any fill of 1 comes from the controller.
            foreach (Image l in line) l.fillAmount = 0;
            label = Enumerable.Range(0, 30).Select(i => new GameObject("Text" + i + s).AddComponent<Text>()).ToArray();
            info = Make("skillinfo", typeof(Text)).GetComponent<Text>();
            Set("skillinfo", info.gameObject);
            sp = Make("SkillPoint", typeof(Text), typeof(YourSkillPoint)).GetComponent<Text>();
        }

        /// <summary>
        /// GetField gives null for a name the controller lacks, so a wrong name fails here with a
        /// NullReferenceException.
        /// </summary>
        void Set(string field, object value) => ctrl.GetType().GetField(field).SetValue(ctrl, value);

        public Button Button(string name)
        {
            GameObject go = Make(name, typeof(AudioSource), typeof(Button));
            // The manager's button field holds the controller, not the Button.
            mgr.GetField("button").SetValue(go.AddComponent(mgr), ctrl);
            go.GetComponent<Button>().interactable = false;
            return go.GetComponent<Button>();
        }

        /// <summary>
        /// Single throws if the button has no manager of this tree's type, or more than one.
        /// </summary>
        public void Click(Button b) => ((dynamic)b.GetComponents<MonoBehaviour>().Single(c => c.GetType() == mgr)).OnClick();

        /// <summary>
        /// Learning is a click on the skill, a click on master, and one frame for the redraw.
        /// </summary>
        public void Learn(int k) { Click(skill[k]); Click(master); Host.Frame(); }

        /// <summary>
        /// One digit per skill open, per line filled and per label with text, so two trees can be
        /// compared as strings.
        /// </summary>
        public string State => string.Concat(skill.Select(b => b.interactable ? "1" : "0")) + " "
            + string.Concat(line.Select(l => l.fillAmount == 1 ? "1" : "0")) + " " + string.Concat(label.Select(l => l.text == "" ? "0" : "1"));
    }

    static Tree Screen(int kind, int points, string lang = "jp")
    {
        Host.Clear("Test");
        PlayerPrefs.SetString("LANGUAGE", lang);
        var t = new Tree(kind, points);
        Host.Frame();
        return t;
    }

    /// <summary>
    /// Kind 0 lowers ATTACK_SPEED by 0.1; the other kinds raise their stat by 1, 1 and 0.5.
    /// </summary>
    [Theory]
    [InlineData(0, "ATTACK_SPEED", 0.7f, 0.6f, "攻撃スピードが小アップしました！")]
    [InlineData(1, "MAGIC_DAMAGE", 1.5f, 2.5f, "攻撃ダメージが小アップしました！")]
    [InlineData(2, "LUCK", 0f, 1f, "運が小アップしました！")]
    [InlineData(3, "MOVE_SPEED", 2.5f, 3f, "移動スピードが小アップしました！")]
    public void TreeLearnsASkillWithMasterAndRedrawsItAtTheNextStart(int kind, string stat, float before, float after, string message)
    {
        PlayerPrefs.SetFloat(stat, before);
        Tree t = Screen(kind, 1);
        Assert.Equal("SP:1", t.sp.text);
        t.Click(t.skill[0]);
        Assert.True(t.master.interactable);
        t.Click(t.master);
        Host.Frame();
        Assert.Equal("SP:0", t.sp.text);
        Assert.Equal(0, PlayerPrefs.GetInt("SKILL_POINT"));
        Assert.Equal(after, PlayerPrefs.GetFloat(stat), 4);
        Assert.Equal(1, PlayerPrefs.GetInt("SKILL0" + Sfx[kind]));
        Assert.Equal(message, t.info.text);
        Assert.Equal("習得済み", t.label[0].text);
        Assert.True(t.line[0].fillAmount == 1 && t.line[4].fillAmount == 1 && t.skill[1].interactable && t.skill[5].interactable);
        Assert.False(t.master.interactable);

        // With 0 SP left, clicking the next skill shows the shortage message and keeps master
        // shut.
        t.Click(t.skill[1]);
        Assert.Contains("スキルポイントが足りません", t.info.text);
        Assert.False(t.master.interactable);
        // A button named skill30 matches no skill, and clicking it throws Exception itself, as
        // Assert.Throws needs the exact type.
        Assert.Throws<Exception>(() => t.Click(t.Button("skill30")));

        // A new English screen redraws skill 0 as learned from the saved SKILL0 key.
        t = Screen(kind, 0, "en");
        Assert.Equal("Mastered", t.label[0].text);
        Assert.True(t.line[0].fillAmount == 1 && t.line[4].fillAmount == 1 && t.skill[1].interactable && t.skill[5].interactable);
        t.Click(t.skill[1]);
        Assert.Contains("You need more SP", t.info.text);
    }

    [Fact]
    public void EachSkillNeedsThePointsItSpendsAndIsSoldOnce()
    {
        for (int kind = 0; kind < 4; kind++)
        {
            Tree t = Screen(kind, 1000);
            var cost = new int[30];
            for (int k = 0; k < 30; k++)
            {
                // A skill still closed when its index comes up is left unlearned.
                if (!t.skill[k].interactable) continue;
                t.Learn(k);
                // The cost is what the SP label lost beyond the costs already recorded; for
                // example, with 3 recorded and SP:994 shown, 1000 - 3 - 994 = 3. The number starts
                // after the three characters of "SP:".
                cost[k] = 1000 - cost.Sum() - int.Parse(t.sp.text.Substring(3));
                // Clicking a learned skill again must leave master shut.
                t.Click(t.skill[k]);
                Assert.False(t.master.interactable, Sfx[kind] + k);
            }
            // Kind 0 reaches all 30 skills; the other kinds reach 28.
            Assert.Equal(kind == 0 ? 30 : 28, cost.Count(c => c > 0));
            // After a redraw, learned skills still cannot be bought.
            t = Screen(kind, 1000);
            foreach (Button b in t.skill.Where((b, k) => cost[k] > 0))
            {
                t.Click(b);
                Assert.False(t.master.interactable);
            }
            for (int k = 0; k < 30; k++)
            {
                if (cost[k] == 0) continue;
                // The clear removes the learned flags, so each skill is tried as if new: one point
                // short keeps master shut, and the exact cost opens it.
                PlayerPrefs.DeleteAll();
                t = Screen(kind, cost[k] - 1);
                t.Click(t.skill[k]);
                Assert.False(t.master.interactable, Sfx[kind] + k);
                t = Screen(kind, cost[k]);
                t.Click(t.skill[k]);
                Assert.True(t.master.interactable, Sfx[kind] + k);
            }
        }
    }

    [Fact]
    public void TheRedrawOpensWhatLearningOpened()
    {
        // Skills are learned in index order, and before each step English and Japanese screens
        // must show the same State as right after the last learning.
        for (int kind = 0; kind < 4; kind++)
        {
            PlayerPrefs.DeleteAll();
            string learned = null;
            for (int k = 0; k < 30; k++)
            {
                Tree t = null;
                foreach (string lang in new[] { "en", "jp" })
                {
                    t = Screen(kind, 1000, lang);
                    // learned is null until something has been learned.
                    if (learned != null) Assert.Equal(learned, t.State);
                }
                // t is the Japanese screen, the last of the two.
                if (!t.skill[k].interactable) continue;
                t.Learn(k);
                learned = t.State;
            }
        }
    }

    [Fact]
    public void MenuSwitchesTreesInTheSavedLanguageDragsThePanelAndGoesBackWithThePoints()
    {
        foreach (string lang in new[] { "jp", "en" })
        {
            Host.Clear("Test");
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("LANGUAGE", lang);
            // ice is the attribute the status text is expected to show.
            PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "ice");
            Tree tree = new Tree(0, 3);
            GameObject go = Make("Menu", typeof(AudioSource));
            var menu = go.AddComponent<SkillTreeMenuButton>();
            GameObject[] trees = { menu.StatusTree = Make("StatusTree"), menu.FireTree = Make("FireTree"), menu.IceTree = Make("IceTree"), menu.ThunderTree = Make("ThunderTree") };
            // The ice tree starts at x -7 so the test can show that showing it changes only its y.
            trees[2].transform.position = new Vector3(-7, 10, 0);
            menu.StatusPanel = Make("StatusPanel");
            menu.treetitle = Make("TreeTitle", typeof(Text));
            Button[] masters = { menu.master = tree.master, menu.masterF = tree.Button("masterF"), menu.masterI = tree.Button("masterI"), menu.masterT = tree.Button("masterT") };
            var labels = Make("Labels").AddComponent<ButtonHyouji>();
            Text[] texts = Enumerable.Range(0, 6).Select(i => Make("Label" + i, typeof(Text)).GetComponent<Text>()).ToArray();
            (labels.statusskill, labels.fireskill, labels.iceskill, labels.thunderskill, labels.showstatus, labels.gototitle) = (texts[0], texts[1], texts[2], texts[3], texts[4], texts[5]);
            Text status = Make("AboutStatus", typeof(Text), typeof(AboutStatus)).GetComponent<Text>();
            var panel = Make("SkillPanel", typeof(RectTransform), typeof(SkillPanel)).GetComponent<SkillPanel>();
            panel.transform.position = new Vector3(0, 0.5f, 0);
            // Saved after the components exist but before their first frame; the status text shows
            // level 4.
            PlayerPrefs.SetInt("PLAYER_LEVEL", 4);
            Host.Frame();

            bool jp = lang == "jp";
            Assert.Equal(jp ? "紅蓮の魔道書スキルツリー" : "Fire Skill Tree", texts[1].text);
            Assert.Equal(jp ? "タイトルに戻る" : "Go to Title", texts[5].text);
            Assert.StartsWith(jp ? "レベル:4\nHP:1\n魔法攻撃:1.5\n属性:ice\n攻撃スピード:1.3" : "Level:4\nHP:1\nINT:1.5\nAttribute:ice\nAtkSpeed:1.3", status.text);
            // Showing the ice tree moves it to y 0.5 and the other trees to y 10, and moves its
            // master to y -4.5 and the other masters to y -10.
            menu.ShowIceTree();
            Assert.Equal(jp ? "氷のスキルツリー" : "Ice Skill Tree", menu.treetitle.GetComponent<Text>().text);
            Assert.Equal(new[] { 10f, 10f, 0.5f, 10f }, trees.Select(g => g.transform.position.y));
            Assert.Equal(-7, trees[2].transform.position.x);
            Assert.Equal(new[] { -10f, -10f, -4.5f, -10f }, masters.Select(b => b.transform.position.y));
            // The status panel comes to the origin and goes back to y 100.
            menu.ShowStatus();
            Assert.Equal(Vector3.zero, menu.StatusPanel.transform.position);
            menu.EndShowStatus();
            Assert.Equal(100, menu.StatusPanel.transform.position.y);

            // A drag of -200 pixels moves the panel 5 units, 40 pixels per unit. -1200 more would
            // give -35, held at -29; +2000 would give 21, held at 1.
            panel.OnDrag(new PointerEventData { delta = new Vector2(-200, 0) });
            Assert.Equal(-5, panel.transform.position.x, 4);
            panel.OnDrag(new PointerEventData { delta = new Vector2(-1200, 0) });
            Assert.Equal(new Vector3(-29, 0.5f, 0), panel.transform.position);
            panel.OnDrag(new PointerEventData { delta = new Vector2(2000, 0) });
            Assert.Equal(new Vector3(1, 0.5f, 0), panel.transform.position);

            // Learning skill 0 costs 1 of the 3 SP; EndTreeScene leaves 2 saved and loads Title on
            // the next frame.
            tree.Learn(0);
            menu.EndTreeScene();
            Assert.Equal(2, PlayerPrefs.GetInt("SKILL_POINT"));
            Host.Frame();
            Assert.Equal("Title", Scene);
        }
    }

    [Fact]
    public void SkillUpAddsToASavedFloatFromZeroAndSavesAtOnce()
    {
        // A key with nothing saved starts from 0, so 0.5 and 0.25 give 0.75, and the prefs file
        // already holds that value, so each call saves at once.
        SkillLevelUp.Class1.SkillUp("GAIN", 0.5f);
        SkillLevelUp.Class1.SkillUp("GAIN", 0.25f);
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("GAIN"));
        Assert.Contains("\"GAIN\":\"f0.75\"", File.ReadAllText(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")));
    }
}
