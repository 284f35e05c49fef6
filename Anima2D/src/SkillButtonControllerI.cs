/*
 * Runs a thirty-node skill tree. The player picks a node, pays skill points and raises a stat, and
 * each purchase is saved as an integer flag in PlayerPrefs. Start chooses the display strings by
 * the stored language, finds the connector images and status texts by name, reads the thirty flags
 * and redraws every learned node. Clicks arrive through OnClick by object name and go either to a
 * SkillNClick handler or to MasterClick. A handler checks the cost, shows a description and
 * records the index in the static number. MasterClick reads number, applies that node's stat
 * change, UI updates, point spend and save, then clears number, so a selection must come before
 * every purchase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one skill-tree screen. Each skill has a Button, a status Text and a learned flag. Most
/// skills also have a connector Line image. Learning a skill fills its outgoing lines and enables
/// the next buttons. The flag is persisted under "SKILL&lt;n&gt;I" in PlayerPrefs.
/// </summary>
public class SkillButtonControllerI : SkillGetManagerI
{
    /// <summary>
    /// Assigned in the Inspector. Start and the click handlers use these without null checks, so
    /// every field must be wired in the scene.
    /// </summary>
    public Button skill0;
    /// <summary>
    /// The number in each name ties one skill's parts together. skill11 pairs with skill11ok, sp11,
    /// the saved key SKILL11I, the OnClick name skill11I and the value 11 in number. Connector
    /// lines do not follow this rule, so check their mapping separately.
    /// </summary>
    public Button skill1;
    public Button skill2;
    public Button skill3;
    public Button skill4;
    public Button skill5;
    public Button skill6;
    public Button skill7;
    public Button skill8;
    public Button skill9;
    public Button skill10;
    public Button skill11;
    public Button skill12;
    public Button skill13;
    public Button skill14;
    public Button skill15;
    public Button skill16;
    public Button skill17;
    public Button skill18;
    public Button skill19;
    public Button skill20;
    public Button skill21;
    public Button skill22;
    public Button skill23;
    public Button skill24;
    public Button skill25;
    public Button skill26;
    public Button skill27;
    public Button skill28;
    public Button skill29;
    /// <summary>
    /// The single "master" button that spends points on the currently selected skill. It is
    /// interactable only after an unlearned, affordable skill has been selected.
    /// </summary>
    public Button masterB;
    /// <summary>
    /// Looked up by name in Start. Each name must exist as an active object, because Start and
    /// MasterClick dereference these without null checks.
    /// </summary>
    GameObject line0;
    /// <summary>
    /// A line's index is not the index of the skill that fills it. Skill 0 fills line0 and line4,
    /// skill 4 fills line10, skill 10 fills line16, skill 11 fills line11 and line14, and skill 14
    /// fills line21. Skills 7, 16, 25 and 29 fill no line. Take each mapping from the MasterClick
    /// branch and its matching Start block, not from the name.
    /// </summary>
    GameObject line1;
    GameObject line2;
    GameObject line3;
    GameObject line4;
    GameObject line5;
    GameObject line6;
    GameObject line7;
    GameObject line8;
    GameObject line9;
    GameObject line10;
    GameObject line11;
    GameObject line12;
    GameObject line13;
    GameObject line14;
    GameObject line15;
    GameObject line16;
    GameObject line17;
    GameObject line18;
    GameObject line19;
    GameObject line20;
    GameObject line21;
    GameObject line22;
    GameObject line23;
    GameObject line24;
    GameObject line25;
    GameObject line26;
    GameObject line27;
    GameObject line28;
    /// <summary>
    /// Status Text objects, one per skill, that show the mastered label once the skill is learned.
    /// </summary>
    GameObject sp0;
    /// <summary>
    /// Each object is used only through its Text component, so every object named Text0I to Text29I
    /// needs a UI Text. Without one, setting its text fails the first time its skill is restored or
    /// bought.
    /// </summary>
    GameObject sp1;
    GameObject sp2;
    GameObject sp3;
    GameObject sp4;
    GameObject sp5;
    GameObject sp6;
    GameObject sp7;
    GameObject sp8;
    GameObject sp9;
    GameObject sp10;
    GameObject sp11;
    GameObject sp12;
    GameObject sp13;
    GameObject sp14;
    GameObject sp15;
    GameObject sp16;
    GameObject sp17;
    GameObject sp18;
    GameObject sp19;
    GameObject sp20;
    GameObject sp21;
    GameObject sp22;
    GameObject sp23;
    GameObject sp24;
    GameObject sp25;
    GameObject sp26;
    GameObject sp27;
    GameObject sp28;
    GameObject sp29;
    /// <summary>
    /// Learned flags loaded from PlayerPrefs: 1 means learned, 0 means not yet. Only the value 1 is
    /// treated as learned, so any other stored value counts as unlearned.
    /// </summary>
    int skill0ok;
    /// <summary>
    /// These flags are written in two places. Start loads them from PlayerPrefs, and MasterClick
    /// sets one to 1 when its skill is bought. Each SkillNClick compares its own flag with 0 to
    /// choose between enabling masterB and showing the mastered note. That is why a purchase must
    /// update the in-memory value as well as the saved one.
    /// </summary>
    int skill1ok;
    int skill2ok;
    int skill3ok;
    int skill4ok;
    int skill5ok;
    int skill6ok;
    int skill7ok;
    int skill8ok;
    int skill9ok;
    int skill10ok;
    int skill11ok;
    int skill12ok;
    int skill13ok;
    int skill14ok;
    int skill15ok;
    int skill16ok;
    int skill17ok;
    int skill18ok;
    int skill19ok;
    int skill20ok;
    int skill21ok;
    int skill22ok;
    int skill23ok;
    int skill24ok;
    int skill25ok;
    int skill26ok;
    int skill27ok;
    int skill28ok;
    int skill29ok;
    /// <summary>
    /// One Text is shared by all handlers. Start writes the opening prompt, each SkillNClick writes
    /// a description and MasterClick writes the result, so whichever ran last decides what is
    /// shown. Like the buttons, it must be wired in the Inspector and carry a Text component.
    /// </summary>
    public GameObject skillinfo;
    /// <summary>
    /// Index of the skill last selected, read by MasterClick. It is static, so it is shared by
    /// every instance and survives while the type stays loaded. MasterClick sets it to -1
    /// afterwards, which matches no branch.
    /// </summary>
    static private int number;

    /// <summary>
    /// Language code read from PlayerPrefs "LANGUAGE". Only "en" swaps the strings below to
    /// English.
    /// </summary>
    string lg;

    /// <summary>
    /// Japanese defaults; Start overwrites them when the language is "en". They are concatenated
    /// into skillinfo text, such as luc + "↑" + nosp.
    /// </summary>
    string luc = "運";
    /// <summary>
    /// atksp is used only by skill 10. ib labels the IceBreak upgrades and p labels the Poison
    /// upgrades, while luc labels skills 0, 7, 15 and 22.
    /// </summary>
    string atksp = "攻撃スピード";
    string ib = "アイスブレイク";
    string p = "ポイズン";
    /// <summary>
    /// master is the short label written into a skill's own status Text, while mastered is appended
    /// to skillinfo. They are separate fields and each needs its own translation below.
    /// </summary>
    string master = "習得済み";
    /// <summary>
    /// Starts with a newline so it can be appended directly after the effect text.
    /// </summary>
    string mastered = "\n習得済みです．";
    string nosp = "\nスキルポイントが足りません.";
    /// <summary>
    /// syouappu follows luc in the LUCK results of skills 0, 7, 15 and 22, and tyuappu follows
    /// atksp only in skill 10's result. For example, in English skill 7's purchase shows "LUC has
    /// been upgraded!".
    /// </summary>
    string syouappu = "が小アップしました！";
    string tyuappu = "が中アップしました！";
    /// <summary>
    /// ibup and pup are whole sentences, not suffixes. MasterClick shows them on their own after
    /// IceBreak and Poison level-ups, and sometimes adds vt or ms after them.
    /// </summary>
    string ibup = "「アイスブレイク」のレベルが上がりました！";
    string pup = "「ポイズン」のレベルが上がりました！";
    /// <summary>
    /// vt is appended only after skills 4 and 9, and ms only after skills 14 and 19. Both begin
    /// with a newline, so the notice sits on its own line below the level-up sentence.
    /// </summary>
    string vt = "\nVETERANスキルを習得できるようになりました！";
    string ms = "\nMASTERスキルを習得できるようになりました！";

    /// <summary>
    /// Loads the language, the scene objects and the saved flags, then redraws the tree from the
    /// flags. The flags must be read before the redraw block below, which depends on them.
    /// </summary>
    void Start()
    {
        // A missing key returns an empty string, which matches neither "en" nor "jp".
        lg = PlayerPrefs.GetString("LANGUAGE");
        // The comparison is exact and case-sensitive, so "EN" or "en " keeps the Japanese strings.
        // Start later tests the same lg value against "jp", and the two checks choose
        // independently of each other.
        if (lg == "en")
        {
            // Each field set here replaces its Japanese default for the rest of the object's life.
            // A string field that is added above but not listed here stays Japanese in English
            // mode.
            luc = "LUC";
            atksp = "AtkSpeed";
            ib = "IceBreak";
            p = "Poison";
            master = "Mastered";
            mastered = "\nMastered.";
            nosp = "\nYou need more SP.";
            syouappu = " has been upgraded!";
            tyuappu = " has been 2 upgraded!";
            ibup = "IceBreak's level upped!";
            pup = "Poison's level upped!";
            vt = "\nYou can now master VETERAN skills!";
            ms = "\nYou can now master MASTER skills!";
        }
        // Lines and texts must be found before the redraw block, which fills and relabels them.
        line0 = GameObject.Find("Line0I");
        // Each Find runs once, here, and every later restore and purchase reuses the result. An
        // object that is renamed, or inactive when Start runs, therefore leaves its field null
        // until the scene is loaded again.
        line1 = GameObject.Find("Line1I");
        line2 = GameObject.Find("Line2I");
        line3 = GameObject.Find("Line3I");
        line4 = GameObject.Find("Line4I");
        line5 = GameObject.Find("Line5I");
        line6 = GameObject.Find("Line6I");
        line7 = GameObject.Find("Line7I");
        line8 = GameObject.Find("Line8I");
        line9 = GameObject.Find("Line9I");
        line10 = GameObject.Find("Line10I");
        line11 = GameObject.Find("Line11I");
        line12 = GameObject.Find("Line12I");
        line13 = GameObject.Find("Line13I");
        line14 = GameObject.Find("Line14I");
        line15 = GameObject.Find("Line15I");
        line16 = GameObject.Find("Line16I");
        line17 = GameObject.Find("Line17I");
        line18 = GameObject.Find("Line18I");
        line19 = GameObject.Find("Line19I");
        line20 = GameObject.Find("Line20I");
        line21 = GameObject.Find("Line21I");
        line22 = GameObject.Find("Line22I");
        line23 = GameObject.Find("Line23I");
        line24 = GameObject.Find("Line24I");
        line25 = GameObject.Find("Line25I");
        line26 = GameObject.Find("Line26I");
        line27 = GameObject.Find("Line27I");
        // There are twenty-nine lines, numbered 0 to 28, for thirty skills, so no Line29I lookup
        // exists.
        line28 = GameObject.Find("Line28I");
        // The default of 0 means a fresh save starts with nothing learned.
        skill0ok = PlayerPrefs.GetInt("SKILL0I", 0);
        skill1ok = PlayerPrefs.GetInt("SKILL1I", 0);
        skill2ok = PlayerPrefs.GetInt("SKILL2I", 0);
        skill3ok = PlayerPrefs.GetInt("SKILL3I", 0);
        skill4ok = PlayerPrefs.GetInt("SKILL4I", 0);
        skill5ok = PlayerPrefs.GetInt("SKILL5I", 0);
        skill6ok = PlayerPrefs.GetInt("SKILL6I", 0);
        skill7ok = PlayerPrefs.GetInt("SKILL7I", 0);
        skill8ok = PlayerPrefs.GetInt("SKILL8I", 0);
        skill9ok = PlayerPrefs.GetInt("SKILL9I", 0);
        skill10ok = PlayerPrefs.GetInt("SKILL10I", 0);
        skill11ok = PlayerPrefs.GetInt("SKILL11I", 0);
        skill12ok = PlayerPrefs.GetInt("SKILL12I", 0);
        skill13ok = PlayerPrefs.GetInt("SKILL13I", 0);
        skill14ok = PlayerPrefs.GetInt("SKILL14I", 0);
        skill15ok = PlayerPrefs.GetInt("SKILL15I", 0);
        skill16ok = PlayerPrefs.GetInt("SKILL16I", 0);
        skill17ok = PlayerPrefs.GetInt("SKILL17I", 0);
        skill18ok = PlayerPrefs.GetInt("SKILL18I", 0);
        skill19ok = PlayerPrefs.GetInt("SKILL19I", 0);
        skill20ok = PlayerPrefs.GetInt("SKILL20I", 0);
        skill21ok = PlayerPrefs.GetInt("SKILL21I", 0);
        skill22ok = PlayerPrefs.GetInt("SKILL22I", 0);
        skill23ok = PlayerPrefs.GetInt("SKILL23I", 0);
        skill24ok = PlayerPrefs.GetInt("SKILL24I", 0);
        skill25ok = PlayerPrefs.GetInt("SKILL25I", 0);
        skill26ok = PlayerPrefs.GetInt("SKILL26I", 0);
        skill27ok = PlayerPrefs.GetInt("SKILL27I", 0);
        skill28ok = PlayerPrefs.GetInt("SKILL28I", 0);
        skill29ok = PlayerPrefs.GetInt("SKILL29I", 0);
        // The status texts are needed only by the redraw block and MasterClick, so finding them
        // after the flags is enough. Moving these lookups below the redraw block would fail at the
        // first learned skill.
        sp0 = GameObject.Find("Text0I");
        sp1 = GameObject.Find("Text1I");
        sp2 = GameObject.Find("Text2I");
        sp3 = GameObject.Find("Text3I");
        sp4 = GameObject.Find("Text4I");
        sp5 = GameObject.Find("Text5I");
        sp6 = GameObject.Find("Text6I");
        sp7 = GameObject.Find("Text7I");
        sp8 = GameObject.Find("Text8I");
        sp9 = GameObject.Find("Text9I");
        sp10 = GameObject.Find("Text10I");
        sp11 = GameObject.Find("Text11I");
        sp12 = GameObject.Find("Text12I");
        sp13 = GameObject.Find("Text13I");
        sp14 = GameObject.Find("Text14I");
        sp15 = GameObject.Find("Text15I");
        sp16 = GameObject.Find("Text16I");
        sp17 = GameObject.Find("Text17I");
        sp18 = GameObject.Find("Text18I");
        sp19 = GameObject.Find("Text19I");
        sp20 = GameObject.Find("Text20I");
        sp21 = GameObject.Find("Text21I");
        sp22 = GameObject.Find("Text22I");
        sp23 = GameObject.Find("Text23I");
        sp24 = GameObject.Find("Text24I");
        sp25 = GameObject.Find("Text25I");
        sp26 = GameObject.Find("Text26I");
        sp27 = GameObject.Find("Text27I");
        sp28 = GameObject.Find("Text28I");
        sp29 = GameObject.Find("Text29I");
        /////////////////////着色完了の確認//////////////////////////////
        if (lg == "jp")
        {
            // Each learned skill restores the same effects MasterClick applied when it was
            // learned: its outgoing lines are filled, and its own button plus its children are
            // enabled. Blocks run in index order, but each one only sets things to true, so order
            // does not matter.
            if (skill0ok == 1)
            {
                // A fillAmount of 1 draws the whole connector. Unlearned lines keep whatever fill
                // the scene gives them.
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                // Most restore blocks also enable the learned skill's own button, so the player
                // can still select it and its handler then shows the mastered note. Blocks do not
                // depend on one another: a saved flag restores its node even when its parent's
                // flag is 0.
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
                // Writing master here is what marks the skill as learned on screen. Unlearned
                // status texts keep whatever the scene gives them.
                sp0.GetComponent<Text>().text = master;
            }
            if (skill1ok == 1)
            {
                line1.GetComponent<Image>().fillAmount = 1;
                skill1.interactable = true;
                skill2.interactable = true;
                sp1.GetComponent<Text>().text = master;
            }
            if (skill2ok == 1)
            {
                line2.GetComponent<Image>().fillAmount = 1;
                skill2.interactable = true;
                skill3.interactable = true;
                sp2.GetComponent<Text>().text = master;
            }
            if (skill3ok == 1)
            {
                line3.GetComponent<Image>().fillAmount = 1;
                skill3.interactable = true;
                skill4.interactable = true;
                sp3.GetComponent<Text>().text = master;
            }
            // Skill 4 links to the VETERAN branch through line10 and skill11, not through line4.
            // Line4 belongs to skill 0's link to skill 5.
            if (skill4ok == 1)
            {
                line10.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                sp4.GetComponent<Text>().text = master;
            }
            if (skill5ok == 1)
            {
                line5.GetComponent<Image>().fillAmount = 1;
                skill5.interactable = true;
                skill6.interactable = true;
                sp5.GetComponent<Text>().text = master;
            }
            if (skill6ok == 1)
            {
                // Skill 6 has two outgoing links. MasterClick pairs them as line6 with skill7 and
                // line7 with skill8, and this block restores both at once.
                line6.GetComponent<Image>().fillAmount = 1;
                line7.GetComponent<Image>().fillAmount = 1;
                skill6.interactable = true;
                skill7.interactable = true;
                skill8.interactable = true;
                sp6.GetComponent<Text>().text = master;
            }
            if (skill7ok == 1)
            {
                // Skill 7 is a leaf: it fills no line and enables no other button. Skills 16, 25
                // and 29 have the same shape below.
                skill7.interactable = true;
                sp7.GetComponent<Text>().text = master;
            }
            if (skill8ok == 1)
            {
                line8.GetComponent<Image>().fillAmount = 1;
                skill8.interactable = true;
                skill9.interactable = true;
                sp8.GetComponent<Text>().text = master;
            }
            if (skill9ok == 1)
            {
                line9.GetComponent<Image>().fillAmount = 1;
                skill9.interactable = true;
                skill10.interactable = true;
                sp9.GetComponent<Text>().text = master;
            }
            // Skill 10 opens skill17 through line16; skill 11 opens skill15 through line14.
            if (skill10ok == 1)
            {
                line16.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = master;
            }
            if (skill11ok == 1)
            {
                // line11 leads on to skill12 and line14 to skill15, in the order MasterClick fills
                // them, so learning skill 11 opens two branches at once.
                line11.GetComponent<Image>().fillAmount = 1;
                line14.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                skill12.interactable = true;
                skill15.interactable = true;
                sp11.GetComponent<Text>().text = master;
            }
            if (skill12ok == 1)
            {
                line12.GetComponent<Image>().fillAmount = 1;
                skill12.interactable = true;
                skill13.interactable = true;
                sp12.GetComponent<Text>().text = master;
            }
            if (skill13ok == 1)
            {
                line13.GetComponent<Image>().fillAmount = 1;
                skill13.interactable = true;
                skill14.interactable = true;
                sp13.GetComponent<Text>().text = master;
            }
            if (skill14ok == 1)
            {
                // Skill 21's block below also fills line21, so the connector shows full when
                // either flag is 1.
                line21.GetComponent<Image>().fillAmount = 1;
                skill14.interactable = true;
                skill22.interactable = true;
                sp14.GetComponent<Text>().text = master;
            }
            if (skill15ok == 1)
            {
                line15.GetComponent<Image>().fillAmount = 1;
                skill15.interactable = true;
                skill16.interactable = true;
                sp15.GetComponent<Text>().text = master;
            }
            if (skill16ok == 1)
            {
                skill16.interactable = true;
                sp16.GetComponent<Text>().text = master;
            }
            if (skill17ok == 1)
            {
                line17.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                skill18.interactable = true;
                sp17.GetComponent<Text>().text = master;
            }
            if (skill18ok == 1)
            {
                line18.GetComponent<Image>().fillAmount = 1;
                skill18.interactable = true;
                skill19.interactable = true;
                sp18.GetComponent<Text>().text = master;
            }
            if (skill19ok == 1)
            {
                // Skill 21's block also fills line25 and enables skill26, so either flag fills the
                // connector and opens skill26.
                line25.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill26.interactable = true;
                sp19.GetComponent<Text>().text = master;
            }
            if (skill20ok == 1)
            {
                // Skill 20 fills line20 and enables skill21 as well as its own button.
                line20.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill20.interactable = true;
                skill21.interactable = true;
                sp20.GetComponent<Text>().text = master;
            }
            // Skill 21 opens two branches: line21 leading to skill22 and line25 leading to
            // skill26.
            if (skill21ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                line25.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill22.interactable = true;
                skill26.interactable = true;
                sp21.GetComponent<Text>().text = master;
            }
            if (skill22ok == 1)
            {
                line22.GetComponent<Image>().fillAmount = 1;
                skill22.interactable = true;
                skill23.interactable = true;
                sp22.GetComponent<Text>().text = master;
            }
            if (skill23ok == 1)
            {
                line23.GetComponent<Image>().fillAmount = 1;
                skill23.interactable = true;
                skill24.interactable = true;
                sp23.GetComponent<Text>().text = master;
            }
            if (skill24ok == 1)
            {
                line24.GetComponent<Image>().fillAmount = 1;
                skill24.interactable = true;
                skill25.interactable = true;
                sp24.GetComponent<Text>().text = master;
            }
            if (skill25ok == 1)
            {
                skill25.interactable = true;
                sp25.GetComponent<Text>().text = master;
            }
            if (skill26ok == 1)
            {
                line26.GetComponent<Image>().fillAmount = 1;
                skill26.interactable = true;
                skill27.interactable = true;
                sp26.GetComponent<Text>().text = master;
            }
            if (skill27ok == 1)
            {
                line27.GetComponent<Image>().fillAmount = 1;
                skill27.interactable = true;
                skill28.interactable = true;
                sp27.GetComponent<Text>().text = master;
            }
            if (skill28ok == 1)
            {
                line28.GetComponent<Image>().fillAmount = 1;
                skill28.interactable = true;
                skill29.interactable = true;
                sp28.GetComponent<Text>().text = master;
            }
            if (skill29ok == 1)
            {
                skill29.interactable = true;
                sp29.GetComponent<Text>().text = master;
            }
            // Default prompt shown until a skill is selected.
            skillinfo.GetComponent<Text>().text = "習得するスキルを選択してください．";
        }
        else
        {
            // English twin of the block above. The two must be kept in step when the tree shape
            // changes.
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
                // This branch writes the literal "Mastered" instead of master, so its labels are
                // English whatever master holds.
                sp0.GetComponent<Text>().text = "Mastered";
            }
            if (skill1ok == 1)
            {
                line1.GetComponent<Image>().fillAmount = 1;
                skill1.interactable = true;
                skill2.interactable = true;
                sp1.GetComponent<Text>().text = "Mastered";
            }
            if (skill2ok == 1)
            {
                line2.GetComponent<Image>().fillAmount = 1;
                skill2.interactable = true;
                skill3.interactable = true;
                sp2.GetComponent<Text>().text = "Mastered";
            }
            if (skill3ok == 1)
            {
                line3.GetComponent<Image>().fillAmount = 1;
                skill3.interactable = true;
                skill4.interactable = true;
                sp3.GetComponent<Text>().text = "Mastered";
            }
            if (skill4ok == 1)
            {
                line10.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                sp4.GetComponent<Text>().text = "Mastered";
            }
            if (skill5ok == 1)
            {
                line5.GetComponent<Image>().fillAmount = 1;
                skill5.interactable = true;
                skill6.interactable = true;
                sp5.GetComponent<Text>().text = "Mastered";
            }
            if (skill6ok == 1)
            {
                line6.GetComponent<Image>().fillAmount = 1;
                line7.GetComponent<Image>().fillAmount = 1;
                skill6.interactable = true;
                skill7.interactable = true;
                skill8.interactable = true;
                sp6.GetComponent<Text>().text = "Mastered";
            }
            if (skill7ok == 1)
            {
                skill7.interactable = true;
                sp7.GetComponent<Text>().text = "Mastered";
            }
            if (skill8ok == 1)
            {
                line8.GetComponent<Image>().fillAmount = 1;
                skill8.interactable = true;
                skill9.interactable = true;
                sp8.GetComponent<Text>().text = "Mastered";
            }
            if (skill9ok == 1)
            {
                line9.GetComponent<Image>().fillAmount = 1;
                skill9.interactable = true;
                skill10.interactable = true;
                sp9.GetComponent<Text>().text = "Mastered";
            }
            if (skill10ok == 1)
            {
                line16.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = "Mastered";
            }
            if (skill11ok == 1)
            {
                line11.GetComponent<Image>().fillAmount = 1;
                line14.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                skill12.interactable = true;
                skill15.interactable = true;
                sp11.GetComponent<Text>().text = "Mastered";
            }
            if (skill12ok == 1)
            {
                line12.GetComponent<Image>().fillAmount = 1;
                skill12.interactable = true;
                skill13.interactable = true;
                sp12.GetComponent<Text>().text = "Mastered";
            }
            if (skill13ok == 1)
            {
                line13.GetComponent<Image>().fillAmount = 1;
                skill13.interactable = true;
                skill14.interactable = true;
                sp13.GetComponent<Text>().text = "Mastered";
            }
            if (skill14ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                skill14.interactable = true;
                skill22.interactable = true;
                sp14.GetComponent<Text>().text = "Mastered";
            }
            if (skill15ok == 1)
            {
                line15.GetComponent<Image>().fillAmount = 1;
                skill15.interactable = true;
                skill16.interactable = true;
                sp15.GetComponent<Text>().text = "Mastered";
            }
            if (skill16ok == 1)
            {
                skill16.interactable = true;
                sp16.GetComponent<Text>().text = "Mastered";
            }
            if (skill17ok == 1)
            {
                line17.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                skill18.interactable = true;
                sp17.GetComponent<Text>().text = "Mastered";
            }
            if (skill18ok == 1)
            {
                line18.GetComponent<Image>().fillAmount = 1;
                skill18.interactable = true;
                skill19.interactable = true;
                sp18.GetComponent<Text>().text = "Mastered";
            }
            if (skill19ok == 1)
            {
                line25.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill26.interactable = true;
                sp19.GetComponent<Text>().text = "Mastered";
            }
            if (skill20ok == 1)
            {
                line20.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill20.interactable = true;
                skill21.interactable = true;
                sp20.GetComponent<Text>().text = "Mastered";
            }
            if (skill21ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                line25.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill22.interactable = true;
                skill26.interactable = true;
                sp21.GetComponent<Text>().text = "Mastered";
            }
            if (skill22ok == 1)
            {
                line22.GetComponent<Image>().fillAmount = 1;
                skill22.interactable = true;
                skill23.interactable = true;
                sp22.GetComponent<Text>().text = "Mastered";
            }
            if (skill23ok == 1)
            {
                line23.GetComponent<Image>().fillAmount = 1;
                skill23.interactable = true;
                skill24.interactable = true;
                sp23.GetComponent<Text>().text = "Mastered";
            }
            if (skill24ok == 1)
            {
                line24.GetComponent<Image>().fillAmount = 1;
                skill24.interactable = true;
                skill25.interactable = true;
                sp24.GetComponent<Text>().text = "Mastered";
            }
            if (skill25ok == 1)
            {
                skill25.interactable = true;
                sp25.GetComponent<Text>().text = "Mastered";
            }
            if (skill26ok == 1)
            {
                line26.GetComponent<Image>().fillAmount = 1;
                skill26.interactable = true;
                skill27.interactable = true;
                sp26.GetComponent<Text>().text = "Mastered";
            }
            if (skill27ok == 1)
            {
                line27.GetComponent<Image>().fillAmount = 1;
                skill27.interactable = true;
                skill28.interactable = true;
                sp27.GetComponent<Text>().text = "Mastered";
            }
            if (skill28ok == 1)
            {
                line28.GetComponent<Image>().fillAmount = 1;
                skill28.interactable = true;
                skill29.interactable = true;
                sp28.GetComponent<Text>().text = "Mastered";
            }
            if (skill29ok == 1)
            {
                skill29.interactable = true;
                sp29.GetComponent<Text>().text = "Mastered";
            }
            // This prompt stays on screen until a selection handler or MasterClick first
            // overwrites skillinfo.
            skillinfo.GetComponent<Text>().text = "Choose skill you want to master．";
        }
    }
    /// <summary>
    /// Routes a click by the clicked object's name; the names must match the scene exactly,
    /// including the trailing "I". Any unlisted name throws, so every button that forwards here
    /// needs a branch.
    /// </summary>
    protected override void OnClick(string objectName)
    {
        // Each test calls Equals on the literal, not on objectName, so a null name throws no
        // NullReferenceException here. It fails every comparison and reaches the exception at the
        // end. Matching is exact and case-sensitive.
        if ("skill0I".Equals(objectName))
        {
            Skill0Click();
        }
        else if ("skill1I".Equals(objectName))
        {
            Skill1Click();
        }
        else if ("skill2I".Equals(objectName))
        {
            Skill2Click();
        }
        else if ("skill3I".Equals(objectName))
        {
            Skill3Click();
        }
        else if ("skill4I".Equals(objectName))
        {
            Skill4Click();
        }
        else if ("skill5I".Equals(objectName))
        {
            Skill5Click();
        }
        else if ("skill6I".Equals(objectName))
        {
            Skill6Click();
        }
        else if ("skill7I".Equals(objectName))
        {
            Skill7Click();
        }
        else if ("skill8I".Equals(objectName))
        {
            Skill8Click();
        }
        else if ("skill9I".Equals(objectName))
        {
            Skill9Click();
        }
        else if ("skill10I".Equals(objectName))
        {
            Skill10Click();
        }
        else if ("skill11I".Equals(objectName))
        {
            Skill11Click();
        }
        else if ("skill12I".Equals(objectName))
        {
            Skill12Click();
        }
        else if ("skill13I".Equals(objectName))
        {
            Skill13Click();
        }
        else if ("skill14I".Equals(objectName))
        {
            Skill14Click();
        }
        else if ("skill15I".Equals(objectName))
        {
            Skill15Click();
        }
        else if ("skill16I".Equals(objectName))
        {
            Skill16Click();
        }
        else if ("skill17I".Equals(objectName))
        {
            Skill17Click();
        }
        else if ("skill18I".Equals(objectName))
        {
            Skill18Click();
        }
        else if ("skill19I".Equals(objectName))
        {
            Skill19Click();
        }
        else if ("skill22I".Equals(objectName))
        {
            Skill22Click();
        }
        else if ("skill23I".Equals(objectName))
        {
            Skill23Click();
        }
        else if ("skill24I".Equals(objectName))
        {
            Skill24Click();
        }
        else if ("skill25I".Equals(objectName))
        {
            Skill25Click();
        }
        else if ("skill26I".Equals(objectName))
        {
            Skill26Click();
        }
        else if ("skill27I".Equals(objectName))
        {
            Skill27Click();
        }
        else if ("skill28I".Equals(objectName))
        {
            Skill28Click();
        }
        else if ("skill29I".Equals(objectName))
        {
            Skill29Click();
        }
        else if ("masterI".Equals(objectName))
        {
            // masterI is tested last, after 28 skill names, so every master press runs through all
            // the skill comparisons first. A new skill needs its branch above this one and a
            // handler below.
            MasterClick();
        }
        else throw new System.Exception("Not implemented!!");
    }
    /// <summary>
    /// Selection handler pattern, shared by every SkillNClick. First, CanMaster(cost) is checked
    /// against the cost that MasterClick will later spend. If the player can afford it, number is
    /// set and the master button is enabled only when the skill is unlearned. Otherwise number is
    /// left unchanged and a "need more SP" note is shown.
    /// </summary>
    void Skill0Click()
    {
        // Cost 1. It must equal the amount passed to SkillPointChange in the number == 0 branch of
        // MasterClick.
        if (YourSkillPoint.CanMaster(1))
        {
            // The label is written before the flag check, so the learned branch below only
            // replaces it with the same label plus mastered. For example, with English strings a
            // learned skill 0 shows "LUC↑" and then a line reading "Mastered.".
            skillinfo.GetComponent<Text>().text = luc + "↑";
            // Set only when affordable, so an unaffordable pick leaves the previous selection in
            // number.
            number = 0;
            if (skill0ok == 0)
            {
                // Enabling happens only here, for an unlearned skill, so buying an already learned
                // skill needs an explicit selection first.
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luc + "↑" + mastered;
            }
        }
        else
        {
            // For example, in English an unaffordable skill 0 reads "LUC↑" and then, on the next
            // line, "You need more SP.", because nosp begins with a newline.
            skillinfo.GetComponent<Text>().text = luc + "↑" + nosp;

        }
    }
    /// <summary>
    /// Skill 1 has its own full description text, because it grants IceBreak itself rather than a
    /// level.
    /// </summary>
    void Skill1Click()
    {
        if (YourSkillPoint.CanMaster(1))
        {
            // Each of the three states has its own Japanese literal followed by an English
            // replacement, so changing the wording touches six assignments in this method.
            // Skill5Click and Skill16Click follow the same pattern.
            skillinfo.GetComponent<Text>().text = "アイスブレイク習得．\n凍った敵を一定確率で無条件に破壊できるようになる．";
            // The Japanese text is set first and then replaced when the language is "en". Keep the
            // assignment order.
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master IceBreak. \nYou may destroy frozen enemies.";
            }
            // Nothing here checks whether skill 0 is learned. The only gate on reaching skill 1 is
            // its button's interactable state, which Start and MasterClick set.
            number = 1;
            if (skill1ok == 0)
            {
                // MasterClick does not call CanMaster again. It relies on this selection-time
                // check and spends the same amount, 1 here.
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "アイスブレイク習得．\n凍った敵を一定確率で無条件に破壊できるようになる．\n習得済みです．";
                if (lg == "en")
                {
                    skillinfo.GetComponent<Text>().text = "Master IceBreak. \nYou may destroy frozen enemies.\nMastered.";
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "アイスブレイク習得．\n凍った敵を一定確率で無条件に破壊できるようになる．\nスキルポイントが足りません．";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master IceBreak. \nYou may destroy frozen enemies.\n You need more SP.";
            }

        }

    }
    /// <summary>
    /// Skills 2, 3 and 4 share the label ib plus an arrow and the cost of 1. They differ only in
    /// the index stored and the flag read.
    /// </summary>
    void Skill2Click()
    {   
        if (YourSkillPoint.CanMaster(1))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 2;
            if (skill2ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    /// <summary>
    /// As in every handler, nothing here checks that skill 2 is learned. skill3 becomes
    /// interactable only through Start's restore of skill 2 or 3, or through MasterClick's branch
    /// for skill 2.
    /// </summary>
    void Skill3Click()
    {   
        if (YourSkillPoint.CanMaster(1))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 3;
            if (skill3ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    /// <summary>
    /// Skill 4 is the last cost-1 IceBreak node. Its purchase in MasterClick opens skill11 and
    /// appends the VETERAN notice.
    /// </summary>
    void Skill4Click()
    {
        if (YourSkillPoint.CanMaster(1))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 4;
            if (skill4ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    /// <summary>
    /// Skill 5 grants Poison itself; cost 2.
    /// </summary>
    void Skill5Click()
    {
        if (YourSkillPoint.CanMaster(2))
        {
            // As in Skill1Click, the English assignment right after this overwrites the Japanese
            // one. In English mode the Text is written twice per call, and only the last write is
            // shown.
            skillinfo.GetComponent<Text>().text = "ポイズン習得．攻撃がヒットした敵を一定確率で毒状態にできるようになる．";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master Poison.\nEnemy may get poisoned when it's attacked. ";
            }
            // The index is stored before the flag check, so selecting an already learned skill 5
            // still sets number to 5 while masterB stays disabled.
            number = 5;
            if (skill5ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                // The learned state repeats the whole description and adds the mastered note,
                // rather than appending mastered to the text written above.
                skillinfo.GetComponent<Text>().text = "ポイズン習得．攻撃がヒットした敵を一定確率で毒状態にできるようになる．\n習得済みです．";
                if (lg == "en")
                {
                    skillinfo.GetComponent<Text>().text = "Master Poison.\nEnemy may get poisoned when it's attacked. \nMastered.";
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "ポイズン習得．攻撃がヒットした敵を一定確率で毒状態にできるようになる．\nスキルポイントが足りません．";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master Poison.\nEnemy may get poisoned when it's attacked.\nYou need more SP. ";
            }

        }
    }
    void Skill6Click()
    {
        // Cost 3. MasterClick also spends 3 for this skill.
        if (YourSkillPoint.CanMaster(3))
        {
            // All ten Poison upgrades, skills 6, 8, 9, 17, 18, 19 and 26 to 29, use p plus an
            // arrow as their label and differ only in cost.
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 6;
            if (skill6ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    /// <summary>
    /// Skills 7, 8 and 9 all check 5. The check uses the points held when the skill is selected;
    /// the points are spent only later, in MasterClick.
    /// </summary>
    void Skill7Click()
    {   
        if (YourSkillPoint.CanMaster(5))
        {
            // luc plus an arrow labels skills 0, 7, 15 and 22, and each of them raises LUCK in
            // MasterClick.
            skillinfo.GetComponent<Text>().text = luc + "↑";
            number = 7;
            if (skill7ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luc + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luc + "↑" + nosp;
        }
    }
    void Skill8Click()
    {   
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 8;
            if (skill8ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    /// <summary>
    /// Skill 9's purchase opens skill10 and adds the VETERAN notice, so it is the last cost-5 node
    /// before the cost-10 attack speed node.
    /// </summary>
    void Skill9Click()
    {   
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 9;
            if (skill9ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    /// <summary>
    /// Cost 10. This is the only skill that changes ATTACK_SPEED, and its label uses "↑↑" to mark
    /// the larger step.
    /// </summary>
    void Skill10Click()
    {   
        if (YourSkillPoint.CanMaster(10))
        {
            skillinfo.GetComponent<Text>().text = atksp + "↑↑";
            number = 10;
            if (skill10ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atksp + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atksp + "↑↑" + nosp;

        }
    }
    void Skill11Click()
    {   
        // From skill 11 to 13 the checked cost equals the index: 11, 12 and 13. Skill 14 breaks
        // the pattern by checking 15.
        if (YourSkillPoint.CanMaster(11))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 11;
            if (skill11ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    void Skill12Click()
    {   
        if (YourSkillPoint.CanMaster(12))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 12;
            if (skill12ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    void Skill13Click()
    {   
        if (YourSkillPoint.CanMaster(13))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 13;
            if (skill13ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    void Skill14Click()
    {   
        // Skill 14 checks 15 points, not 14. Costs are not derived from the index, so take each
        // one from its CanMaster argument.
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 14;
            if (skill14ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
   void Skill15Click()
    {   
        // Skills 14, 15 and 17 all check 15, so the three become affordable at the same point
        // balance.
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = luc + "↑";
            number = 15;
            if (skill15ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luc + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luc + "↑" + nosp;

        }
    }
   /// <summary>
   /// Skill 16 grants IceField itself; cost 20.
   /// </summary>
   void Skill16Click()
    {   
        // Skill 16 checks 20, the same as skill 18. IceField is unlocked only by this node.
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = "アイスフィールド習得．\n攻撃がヒットした敵を中心にフィールドが発生し，周囲の敵を凍らせる．";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master IceField.\nMake IceField from Enemy attacked and freeze enemies around this.";
            }
            number = 16;
            if (skill16ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "アイスフィールド習得．\n攻撃がヒットした敵を中心にフィールドが発生し，周囲の敵を凍らせる．\n習得済みです．";
                if (lg == "en")
                {
                    skillinfo.GetComponent<Text>().text = "Master IceField.\nMake IceField from Enemy attacked and freeze enemies around this.\nMastered.";
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "アイスフィールド習得．\n攻撃がヒットした敵を中心にフィールドが発生し，周囲の敵を凍らせる．\nスキルポイントが足りません．";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Master IceField.\nMake IceField from Enemy attacked and freeze enemies around this.\nYou need more SP.";
            }            

        }
    }
    void Skill17Click()
    {   
        // Skill 17 sits behind skill 10, whose purchase enables skill17 through line16.
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 17;
            if (skill17ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    void Skill18Click()
    {   
        // Along this Poison chain, skills 17, 18 and 19 check 15, 20 and 25, a rise of 5 per step.
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 18;
            if (skill18ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    void Skill19Click()
    {   
        // At 25, skill 19 has the highest cost below the nodes announced by ms, which cost 40 or
        // 45.
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 19;
            // Prints the current flag to the Unity console on each selection.
            Debug.Log(skill19ok);
            if (skill19ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
   
    /// <summary>
    /// Selection handlers exist for 22 to 29 only; OnClick has no branch for skill20I or skill21I.
    /// </summary>
    void Skill22Click()
    {   
        // Skills 22, 23, 24, 26, 27 and 28 all check 40, while 25 and 29 check 45. MasterClick
        // spends the same amounts.
        if (YourSkillPoint.CanMaster(40))
        {
            skillinfo.GetComponent<Text>().text = luc + "↑";
            number = 22;
            if (skill22ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luc + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luc + "↑" + nosp;

        }
    }
    void Skill23Click()
    {   
        if (YourSkillPoint.CanMaster(40))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 23;
            if (skill23ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    void Skill24Click()
    {
        if (YourSkillPoint.CanMaster(40))
        {
            skillinfo.GetComponent<Text>().text = ib + "↑";
            number = 24;
            if (skill24ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + "↑" + nosp;

        }
    }
    /// <summary>
    /// Cost 45. The label has no "↑", unlike its neighbours.
    /// </summary>
    void Skill25Click()
    {
        if (YourSkillPoint.CanMaster(45))
        {
            // mastered and nosp start with a newline, so even without the arrow the note still
            // falls on its own line below ib.
            skillinfo.GetComponent<Text>().text = ib;
            number = 25;
            if (skill25ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ib + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ib + nosp;

        }
    }
    void Skill26Click()
    {
        if (YourSkillPoint.CanMaster(40))
        {
            // skill26 is enabled through line25 by skill 19's purchase, or by Start's restore of
            // skill 19, 21 or 26.
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 26;
            if (skill26ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    void Skill27Click()
    {   
        if (YourSkillPoint.CanMaster(40))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 27;
            if (skill27ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    void Skill28Click()
    {
        if (YourSkillPoint.CanMaster(40))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 28;
            if (skill28ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    void Skill29Click()
    {   
        // Skill 29 ends the Poison chain at cost 45 and, like skill 25, opens nothing when bought.
        if (YourSkillPoint.CanMaster(45))
        {
            skillinfo.GetComponent<Text>().text = p + "↑";
            number = 29;
            if (skill29ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = p + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = p + "↑" + nosp;

        }
    }
    /// <summary>
    /// Applies the selected skill, in this order: raise the stat, update the UI, set the in-memory
    /// flag, deduct the points, persist the flag and Save. SetInt is followed by Save so the flag
    /// reaches storage at once. Each branch's SkillPointChange amount matches the CanMaster check
    /// in its SkillNClick. For example, skill 10 checks 10 and spends 10, and skill 14 checks 15
    /// and spends 15.
    /// </summary>
    void MasterClick()
    {
        // Each branch is a separate if, not an else-if, but number holds one value, so at most one
        // branch runs. -1 and any value outside 0 to 29 run none and only reach the reset at the
        // end.
        if (number == 0)
        {
            // Stat keys are string literals passed to SkillLevelUp.Class1.SkillUp. The spelling
            // must match what that method expects.
            SkillLevelUp.Class1.SkillUp("LUCK", 1);

            // Start already chose master by language, so the label follows the current language
            // without a check here.
            sp0.GetComponent<Text>().text = master;
            line0.GetComponent<Image>().fillAmount = 1;
            // Only the children are enabled here; skill0 itself was already enabled for the player
            // to select it.
            skill1.interactable = true;
            line4.GetComponent<Image>().fillAmount = 1;
            skill5.interactable = true;
            // For example, in English this reads "LUC has been upgraded!", because syouappu starts
            // with a space.
            skillinfo.GetComponent<Text>().text = luc + syouappu;
            Debug.Log("スキル０を習得した");
            // Setting the in-memory flag is what makes a later Skill0Click in the same session
            // show the mastered note. The saved key is read only by the next Start.
            skill0ok = 1;
            // Points are spent after the stat and UI changes. If any earlier call threw, neither
            // the point spend nor the saved flag would happen.
            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL0I", 1);
            // Save is called once per purchase, right after SetInt, so each bought skill is
            // written out on its own.
            PlayerPrefs.Save();

        }
        if (number == 1)
        {
            // Skill 1 calls SkillUp with the same key and amount as the later IceBreak level-ups.
            // Only the message shows that it is the unlock.
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp1.GetComponent<Text>().text = master;
            line1.GetComponent<Image>().fillAmount = 1;
            skill2.interactable = true;
            // As in the selection handlers, the Japanese message is written first and then
            // replaced in English mode.
            skillinfo.GetComponent<Text>().text = "スキル「アイスブレイク」を習得しました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "You mastered IceBreak!";
            }
            Debug.Log("スキル1を習得した");
            skill1ok = 1;
            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL1I", 1);
            PlayerPrefs.Save();

        }
        if (number == 2)
        {
            // Skills 2, 3 and 4 each pass 1 to ICEBREAK. Buying the unlock and all three therefore
            // sends 4 in total through SkillUp for that key.
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp2.GetComponent<Text>().text = master;
            line2.GetComponent<Image>().fillAmount = 1;
            skill3.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル2を習得した");
            skill2ok = 1;
            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL2I", 1);
            PlayerPrefs.Save();

        }
        if (number == 3)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp3.GetComponent<Text>().text = master;
            line3.GetComponent<Image>().fillAmount = 1;
            skill4.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル3を習得した");
            skill3ok = 1;
            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL3I", 1);
            PlayerPrefs.Save();

        }
        if (number == 4)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp4.GetComponent<Text>().text = master;
            line10.GetComponent<Image>().fillAmount = 1;
            // Apart from Start's restore, this branch is the only place that enables skill11, so
            // skill 11 is reached only after skill 4.
            skill11.interactable = true;
            // vt is appended after skill 4 because this step opens the VETERAN branch (skill11).
            skillinfo.GetComponent<Text>().text = ibup + vt;
            Debug.Log("スキル4を習得した");
            skill4ok = 1;
            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL4I", 1);
            PlayerPrefs.Save();

        }
        if (number == 5)
        {
            // The Poison unlock and every Poison upgrade pass 1 to SkillUp with the POISON key.
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp5.GetComponent<Text>().text = master;
            line5.GetComponent<Image>().fillAmount = 1;
            // skill6 is enabled here and in Start's restore of skill 5 or 6.
            skill6.interactable = true;
            skillinfo.GetComponent<Text>().text = "スキル「ポイズン」を習得しました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "You mastered Poison!";
            }
            Debug.Log("スキル5を習得した");
            skill5ok = 1;
            // Spends 2, the Poison unlock cost that Skill5Click checks.
            YourSkillPoint.SkillPointChange(2);
            PlayerPrefs.SetInt("SKILL5I", 1);
            PlayerPrefs.Save();

        }
        if (number == 6)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);
            sp6.GetComponent<Text>().text = master;
            line6.GetComponent<Image>().fillAmount = 1;
            // skill7 and skill8 both open from skill 6, so after this purchase either branch can
            // be taken.
            skill7.interactable = true;
            line7.GetComponent<Image>().fillAmount = 1;
            skill8.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル6を習得した");
            skill6ok = 1;
            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL6I", 1);
            PlayerPrefs.Save();

        }
        if (number == 7)
        {
            // Skill 7 is a leaf: apart from its own label it changes no line and enables no
            // button.
            SkillLevelUp.Class1.SkillUp("LUCK", 1);

            sp7.GetComponent<Text>().text = master;
            skillinfo.GetComponent<Text>().text = luc + syouappu;
            Debug.Log("スキル7を習得した");
            skill7ok = 1;
            // Spends 5, as do skills 8 and 9.
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL7I", 1);
            PlayerPrefs.Save();

        }
        if (number == 8)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp8.GetComponent<Text>().text = master;
            line8.GetComponent<Image>().fillAmount = 1;
            skill9.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル8を習得した");
            skill8ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL8I", 1);
            PlayerPrefs.Save();

        }
        if (number == 9)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp9.GetComponent<Text>().text = master;
            line9.GetComponent<Image>().fillAmount = 1;
            // skill10 is enabled only here and by Start's restore of skill 9, so the attack speed
            // node waits for skill 9.
            skill10.interactable = true;
            // Also appends vt, because this step opens skill10.
            skillinfo.GetComponent<Text>().text = pup + vt;
            Debug.Log("スキル9を習得した");
            skill9ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL9I", 1);
            PlayerPrefs.Save();

        }
        if (number == 10)
        {
            // This is the only call with a non-integer, negative amount. Every other branch passes
            // 1.
            SkillLevelUp.Class1.SkillUp("ATTACK_SPEED", -0.2f);

            sp10.GetComponent<Text>().text = master;
            // On learning, only line16 and skill17 are opened here. The line14 and skill15 link is
            // filled when skill 11 is learned, and Start restores them the same way.
            line16.GetComponent<Image>().fillAmount = 1;
            skill17.interactable = true;
            // For example, in English this reads "AtkSpeed has been 2 upgraded!", because tyuappu
            // starts with a space.
            skillinfo.GetComponent<Text>().text = atksp + tyuappu;
            Debug.Log("スキル０を習得した");
            skill10ok = 1;
            // Spends 10, matching Skill10Click.
            YourSkillPoint.SkillPointChange(10);
            PlayerPrefs.SetInt("SKILL10I", 1);
            PlayerPrefs.Save();

        }
        if (number == 11)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp11.GetComponent<Text>().text = master;
            line11.GetComponent<Image>().fillAmount = 1;
            // Skill 11 opens two branches at once: line11 leads to skill12 and line14 to skill15.
            skill12.interactable = true;
            line14.GetComponent<Image>().fillAmount = 1;
            skill15.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル1を習得した");
            skill11ok = 1;
            // Spends 11. Skills 12 and 13 below spend 12 and 13, each equal to its index.
            YourSkillPoint.SkillPointChange(11);
            PlayerPrefs.SetInt("SKILL11I", 1);
            PlayerPrefs.Save();

        }
        if (number == 12)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp12.GetComponent<Text>().text = master;
            line12.GetComponent<Image>().fillAmount = 1;
            skill13.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル2を習得した");
            skill12ok = 1;
            YourSkillPoint.SkillPointChange(12);
            PlayerPrefs.SetInt("SKILL12I", 1);
            PlayerPrefs.Save();

        }
        if (number == 13)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp13.GetComponent<Text>().text = master;
            line13.GetComponent<Image>().fillAmount = 1;
            // skill14 is enabled only by this branch and Start's restore of skill 13 or 14, so the
            // cost-15 IceBreak node follows skill 13.
            skill14.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル13を習得した");
            skill13ok = 1;
            YourSkillPoint.SkillPointChange(13);
            PlayerPrefs.SetInt("SKILL13I", 1);
            PlayerPrefs.Save();

        }
        if (number == 14)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp14.GetComponent<Text>().text = master;
            line21.GetComponent<Image>().fillAmount = 1;
            skill22.interactable = true;
            // ms is appended because this step opens skill22, after line21.
            skillinfo.GetComponent<Text>().text = ibup + ms;
            Debug.Log("スキル14を習得した");
            skill14ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL14I", 1);
            PlayerPrefs.Save();

        }
        if (number == 15)
        {
            // Skill 15 raises LUCK by 1, like skills 0, 7 and 22.
            SkillLevelUp.Class1.SkillUp("LUCK", 1);

            sp15.GetComponent<Text>().text = master;
            line15.GetComponent<Image>().fillAmount = 1;
            // skill16 becomes reachable only after skill 15, so IceField sits at the end of the
            // branch that skill 11 opened through line14.
            skill16.interactable = true;
            skillinfo.GetComponent<Text>().text = luc + syouappu;
            Debug.Log("スキル15を習得した");
            skill15ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL15I", 1);
            PlayerPrefs.Save();

        }
        if (number == 16)
        {
            // ICEFIELD appears only here, so skill 16 is the single node in this class that raises
            // it.
            SkillLevelUp.Class1.SkillUp("ICEFIELD", 1);

            sp16.GetComponent<Text>().text = master;
            skillinfo.GetComponent<Text>().text = "スキル「アイスフィールド」を習得しました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Mastered IceField!";
            }
            Debug.Log("スキル16を習得した");
            skill16ok = 1;
            // Spends 20, matching Skill16Click.
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL16I", 1);
            PlayerPrefs.Save();

        }
        if (number == 17)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp17.GetComponent<Text>().text = master;
            line17.GetComponent<Image>().fillAmount = 1;
            // skill18 and, through skill 18, skill19 form the Poison chain that skill 10 opened
            // through line16.
            skill18.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル17を習得した");
            skill17ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL17I", 1);
            PlayerPrefs.Save();

        }
        if (number == 18)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp18.GetComponent<Text>().text = master;
            line18.GetComponent<Image>().fillAmount = 1;
            skill19.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル18を習得した");
            skill18ok = 1;
            // Spends 20, and the next node, skill 19, spends 25.
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL18I", 1);
            PlayerPrefs.Save();

        }
        if (number == 19)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);
            // Skill 19 opens skill26 via line25 and appends ms.
            sp19.GetComponent<Text>().text = master;
            line25.GetComponent<Image>().fillAmount = 1;
            skill26.interactable = true;
            skillinfo.GetComponent<Text>().text = pup + ms;
            Debug.Log("スキル19を習得した");
            skill19ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL19I", 1);
            PlayerPrefs.Save();

        }
        // Selections 20 and 21 reach these branches with no effect, apart from the reset below.
        if (number == 20)
        {

        }
        if (number == 21)
        {

        }
        // skill22 can only have been enabled by skill 14's branch here, or by Start's restore of
        // skill 14, 21 or 22.
        if (number == 22)
        {
            SkillLevelUp.Class1.SkillUp("LUCK", 1);

            sp22.GetComponent<Text>().text = master;
            line22.GetComponent<Image>().fillAmount = 1;
            // skill23 opens here and starts the chain 23, 24, 25, linked by line22, line23 and
            // line24.
            skill23.interactable = true;
            skillinfo.GetComponent<Text>().text = luc + syouappu;
            Debug.Log("スキル22を習得した");
            skill22ok = 1;
            // Spends 40, as do skills 23, 24, 26, 27 and 28 below.
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL22I", 1);
            PlayerPrefs.Save();

        }
        if (number == 23)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp23.GetComponent<Text>().text = master;
            line23.GetComponent<Image>().fillAmount = 1;
            skill24.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル23を習得した");
            skill23ok = 1;
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL23I", 1);
            PlayerPrefs.Save();

        }
        if (number == 24)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp24.GetComponent<Text>().text = master;
            line24.GetComponent<Image>().fillAmount = 1;
            // skill25 is the last node of this chain and opens nothing when bought.
            skill25.interactable = true;
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル24を習得した");
            skill24ok = 1;
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL24I", 1);
            PlayerPrefs.Save();

        }
        if (number == 25)
        {
            SkillLevelUp.Class1.SkillUp("ICEBREAK", 1);

            sp25.GetComponent<Text>().text = master;
            // Skill 25 shows the same ibup sentence as the other IceBreak level-ups, with no
            // notice appended.
            skillinfo.GetComponent<Text>().text = ibup;
            Debug.Log("スキル25を習得した");
            skill25ok = 1;
            // Spends 45, matching the CanMaster(45) check in Skill25Click.
            YourSkillPoint.SkillPointChange(45);
            PlayerPrefs.SetInt("SKILL25I", 1);
            PlayerPrefs.Save();

        }
        if (number == 26)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp26.GetComponent<Text>().text = master;
            // Skill 26 starts the chain 26, 27, 28, 29, linked by line26, line27 and line28.
            line26.GetComponent<Image>().fillAmount = 1;
            skill27.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル26を習得した");
            skill26ok = 1;
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL26I", 1);
            PlayerPrefs.Save();

        }
        if (number == 27)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp27.GetComponent<Text>().text = master;
            line27.GetComponent<Image>().fillAmount = 1;
            skill28.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル7を習得した");
            skill27ok = 1;
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL27I", 1);
            PlayerPrefs.Save();

        }
        if (number == 28)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp28.GetComponent<Text>().text = master;
            line28.GetComponent<Image>().fillAmount = 1;
            skill29.interactable = true;
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル28を習得した");
            skill28ok = 1;
            YourSkillPoint.SkillPointChange(40);
            PlayerPrefs.SetInt("SKILL28I", 1);
            PlayerPrefs.Save();

        }
        if (number == 29)
        {
            SkillLevelUp.Class1.SkillUp("POISON", 1);

            sp29.GetComponent<Text>().text = master;
            // pup is shown with neither vt nor ms, since skill 29 opens nothing.
            skillinfo.GetComponent<Text>().text = pup;
            Debug.Log("スキル29を習得した");
            skill29ok = 1;
            // Spends 45, matching the CanMaster(45) check in Skill29Click.
            YourSkillPoint.SkillPointChange(45);
            PlayerPrefs.SetInt("SKILL29I", 1);
            PlayerPrefs.Save();

        }
        // Clearing the selection and disabling the button stops a second press from spending again
        // on the same skill. Any later purchase needs a fresh selection through a SkillNClick.
        number = -1;
        // masterB is disabled on every completed call, including calls where number was -1 or
        // matched an empty branch.
        masterB.interactable = false;
        // Logged on every completed call, whether or not a branch ran.
        Debug.Log("習得");
    }
}
