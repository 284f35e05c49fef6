/*
 * Drives one skill-tree screen: it restores saved progress when the scene starts, describes a
 * skill and checks its cost when the skill's button is chosen, and learns that skill when the
 * master button is pressed. Start reads the language and the per-skill SKILLnT flags from
 * PlayerPrefs, then fills connector images, enables buttons and writes labels for each learned
 * skill. The inherited OnClick routes a clicked object's name to one SkillnClick handler. That
 * handler asks YourSkillPoint.CanMaster about the skill's cost, stores the skill index in the
 * static number, and enables masterB only for an unlearned skill. MasterClick then applies the
 * stat change, calls SkillPointChange with the same cost, saves the flag, opens any following
 * skills and clears number, so it has to come after a handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillButtonControllerT : SkillGetManagerT
{
    /// <summary>
    /// Public, so each button can be assigned in the Unity inspector. Index n matches the SKILLnT
    /// save key, the skillnok flag and the spn label. This class only ever sets these buttons'
    /// interactable to true, so a button's starting state comes from the scene until a learned
    /// prerequisite opens it.
    /// </summary>
    public Button skill0;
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
    /// The button that commits the current selection. A SkillnClick handler enables it for an
    /// affordable skill whose flag is 0 and disables it for a skill that is already learned.
    /// MasterClick disables it again after committing, so one selection is committed at most once.
    /// </summary>
    public Button masterB;

    /// <summary>
    /// Connector images; setting Image.fillAmount to 1 draws a link as complete. The index is not
    /// always the skill that fills it: skill 0 fills line0 and line4, skill 4 fills line10, skill 6
    /// fills line6 and line7, skill 10 fills line16, and skill 11 fills line11 and line14. Skills
    /// 14 and 21 both fill line21, and skills 19 and 21 both fill line25. Start finds each one by
    /// name, so none is assigned in the inspector.
    /// </summary>
    private GameObject line0;  //スキル0のラインの画像
    private GameObject line1;  //スキル1のラインの画像
    private GameObject line2;  //スキル2のラインの画像
    private GameObject line3;  //スキル3のラインの画像
    private GameObject line4;  //スキル4のラインの画像
    private GameObject line5;  //スキル5のラインの画像
    private GameObject line6;  //スキル6のラインの画像
    private GameObject line7;  //スキル7のラインの画像
    private GameObject line8;  //スキル8のラインの画像
    private GameObject line9;  //スキル9のラインの画像
    private GameObject line10;  //スキル10のラインの画像
    private GameObject line11;  //スキル11のラインの画像
    private GameObject line12;  //スキル12のラインの画像
    private GameObject line13;  //スキル13のラインの画像
    private GameObject line14;  //スキル14のラインの画像
    private GameObject line15;  //スキル15のラインの画像
    private GameObject line16;  //スキル16のラインの画像
    private GameObject line17;  //スキル17のラインの画像
    private GameObject line18;  //スキル18のラインの画像
    private GameObject line19;  //スキル19のラインの画像
    private GameObject line20;  //スキル20のラインの画像
    private GameObject line21;  //スキル21のラインの画像
    private GameObject line22;  //スキル22のラインの画像
    private GameObject line23;  //スキル23のラインの画像
    private GameObject line24;  //スキル24のラインの画像
    private GameObject line25;  //スキル25のラインの画像
    private GameObject line26;  //スキル26のラインの画像
    private GameObject line27;  //スキル27のラインの画像
    private GameObject line28;  //スキル28のラインの画像

    /// <summary>
    /// Held as GameObjects but always read through their Text component. spn is the label of skill
    /// n, and both Start and MasterClick overwrite it with the mastered text once skill n is
    /// learned; anything else it shows comes from the scene.
    /// </summary>
    private GameObject sp0;  //スキル0のスキルポイント画像
    private GameObject sp1;  //スキル1のスキルポイント画像
    private GameObject sp2;  //スキル2のスキルポイント画像
    private GameObject sp3;  //スキル3のスキルポイント画像
    private GameObject sp4;  //スキル4のスキルポイント画像
    private GameObject sp5;  //スキル5のスキルポイント画像
    private GameObject sp6;  //スキル6のスキルポイント画像
    private GameObject sp7;  //スキル7のスキルポイント画像
    private GameObject sp8;  //スキル8のスキルポイント画像
    private GameObject sp9;  //スキル9のスキルポイント画像
    private GameObject sp10;  //スキル10のスキルポイント画像
    private GameObject sp11;  //スキル11のスキルポイント画像
    private GameObject sp12;  //スキル12のスキルポイント画像
    private GameObject sp13;  //スキル13のスキルポイント画像
    private GameObject sp14;  //スキル14のスキルポイント画像
    private GameObject sp15;  //スキル15のスキルポイント画像
    private GameObject sp16;  //スキル16のスキルポイント画像
    private GameObject sp17;  //スキル17のスキルポイント画像
    private GameObject sp18;  //スキル18のスキルポイント画像
    private GameObject sp19;  //スキル19のスキルポイント画像
    private GameObject sp20;  //スキル20のスキルポイント画像
    private GameObject sp21;  //スキル21のスキルポイント画像
    private GameObject sp22;  //スキル22のスキルポイント画像
    private GameObject sp23;  //スキル23のスキルポイント画像
    private GameObject sp24;  //スキル24のスキルポイント画像
    private GameObject sp25;  //スキル25のスキルポイント画像
    private GameObject sp26;  //スキル26のスキルポイント画像
    private GameObject sp27;  //スキル27のスキルポイント画像
    private GameObject sp28;  //スキル28のスキルポイント画像
    private GameObject sp29;  //スキル29のスキルポイント画像

    /// <summary>
    /// In-memory copy of each skill's saved SKILLnT flag: 1 after the skill is learned, and 0 (the
    /// PlayerPrefs default) before. MasterClick sets the field and the key together, so for the
    /// rest of the scene the handlers report the skill as mastered without reading PlayerPrefs
    /// again. Start restores a skill only when its flag equals 1, while the handlers treat any
    /// value other than 0 as learned; this code itself writes only 1.
    /// </summary>
    private int skill0ok;
    private int skill1ok;
    private int skill2ok;
    private int skill3ok;
    private int skill4ok;
    private int skill5ok;
    private int skill6ok;
    private int skill7ok;
    private int skill8ok;
    private int skill9ok;
    private int skill10ok;
    private int skill11ok;
    private int skill12ok;
    private int skill13ok;
    private int skill14ok;
    private int skill15ok;
    private int skill16ok;
    private int skill17ok;
    private int skill18ok;
    private int skill19ok;
    private int skill20ok;
    private int skill21ok;
    private int skill22ok;
    private int skill23ok;
    private int skill24ok;
    private int skill25ok;
    private int skill26ok;
    private int skill27ok;
    private int skill28ok;
    private int skill29ok;

    /// <summary>
    /// Object whose Text component is the message area. Start writes the opening prompt, each
    /// SkillnClick handler writes a description plus an optional mastered or not-enough-points
    /// suffix, and MasterClick writes the result of learning.
    /// </summary>
    public GameObject skillinfo;


    /// <summary>
    /// Index of the skill chosen by the last affordable SkillnClick call; MasterClick reads it to
    /// pick which skill to learn. Because it is static, it is one value shared by all instances of
    /// this class rather than one per instance. MasterClick sets it to -1 afterwards, and no branch
    /// there matches that value.
    /// </summary>
    private static int number = 0;

    /// <summary>
    /// Language code read from the PlayerPrefs key LANGUAGE in Start. Only "en" switches the text
    /// fields to English, only "jp" selects the restore branch that writes those fields into
    /// labels, and the handlers compare it with "en" to choose English descriptions.
    /// </summary>
    private string lg;

    /// <summary>
    /// Japanese defaults for the message fragments; Start replaces every one of them when lg is
    /// "en". The fragments are joined by concatenation, not formatting, so mastered, nosp, vt and
    /// ms begin with a newline to put them on their own line. For example, AGL + "↑" + nosp in
    /// English gives "AGL↑", then "You need more SP." on the next line.
    /// </summary>
    string AGL = "移動スピード";
    string atksp = "攻撃スピード";
    string c = "チェイン";
    string ds = "デビルスパーク";
    string master = "習得済み";
    string mastered = "\n習得済みです．";
    string nosp = "\nスキルポイントが足りません.";
    string syouappu = "が小アップしました！";
    string tyuappu = "が中アップしました！";
    string cup = "「チェイン」のレベルが上がりました！";
    string dsup = "「デビルスパーク」のレベルが上がりました！";
    string vt = "\nVETERANスキルを習得できるようになりました！";
    string ms = "\nMASTERスキルを習得できるようになりました！";

    // Start is called before the first frame update
    void Start()
    {
        // The language has to be read and the fields replaced before the restore blocks run,
        // because the jp branch copies the master field into the labels.
        lg = PlayerPrefs.GetString("LANGUAGE");

        // Only exactly "en" is handled here; any other stored value keeps the Japanese fragments
        // for the whole scene.
        if (lg == "en")
        {
            AGL = "AGL";
            atksp = "AtkSpeed";
            c = "Chain";
            ds = "DevilSpark";
            master = "Mastered";
            mastered = "\nMastered.";
            nosp = "\nYou need more SP.";
            syouappu = " has been upgraded!";
            tyuappu = " has been 2 upgraded!";
            cup = "Chain's level upped!";
            dsup = "DevilSpark's level upped!";
            vt = "\nYou can now master VETERAN skills!";
            ms = "\nYou can now master MASTER skills!";
        }

        // GameObject.Find returns only active objects and gives null when no object has the name.
        // The restore blocks dereference these fields without checks, so each LinenT object must
        // be active in the scene when Start runs.
        line0 = GameObject.Find("Line0T");
        line1 = GameObject.Find("Line1T");
        line2 = GameObject.Find("Line2T");
        line3 = GameObject.Find("Line3T");
        line4 = GameObject.Find("Line4T");
        line5 = GameObject.Find("Line5T");
        line6 = GameObject.Find("Line6T");
        line7 = GameObject.Find("Line7T");
        line8 = GameObject.Find("Line8T");
        line9 = GameObject.Find("Line9T");
        line10 = GameObject.Find("Line10T");
        line11 = GameObject.Find("Line11T");
        line12 = GameObject.Find("Line12T");
        line13 = GameObject.Find("Line13T");
        line14 = GameObject.Find("Line14T");
        line15 = GameObject.Find("Line15T");
        line16 = GameObject.Find("Line16T");
        line17 = GameObject.Find("Line17T");
        line18 = GameObject.Find("Line18T");
        line19 = GameObject.Find("Line19T");
        line20 = GameObject.Find("Line20T");
        line21 = GameObject.Find("Line21T");
        line22 = GameObject.Find("Line22T");
        line23 = GameObject.Find("Line23T");
        line24 = GameObject.Find("Line24T");
        line25 = GameObject.Find("Line25T");
        line26 = GameObject.Find("Line26T");
        line27 = GameObject.Find("Line27T");
        line28 = GameObject.Find("Line28T");

        // Load each skill's learned flag. A missing key yields 0, so a fresh save starts with no
        // skill learned.
        skill0ok = PlayerPrefs.GetInt("SKILL0T", 0);
        skill1ok = PlayerPrefs.GetInt("SKILL1T", 0);
        skill2ok = PlayerPrefs.GetInt("SKILL2T", 0);
        skill3ok = PlayerPrefs.GetInt("SKILL3T", 0);
        skill4ok = PlayerPrefs.GetInt("SKILL4T", 0);
        skill5ok = PlayerPrefs.GetInt("SKILL5T", 0);
        skill6ok = PlayerPrefs.GetInt("SKILL6T", 0);
        skill7ok = PlayerPrefs.GetInt("SKILL7T", 0);
        skill8ok = PlayerPrefs.GetInt("SKILL8T", 0);
        skill9ok = PlayerPrefs.GetInt("SKILL9T", 0);
        skill10ok = PlayerPrefs.GetInt("SKILL10T", 0);
        skill11ok = PlayerPrefs.GetInt("SKILL11T", 0);
        skill12ok = PlayerPrefs.GetInt("SKILL12T", 0);
        skill13ok = PlayerPrefs.GetInt("SKILL13T", 0);
        skill14ok = PlayerPrefs.GetInt("SKILL14T", 0);
        skill15ok = PlayerPrefs.GetInt("SKILL15T", 0);
        skill16ok = PlayerPrefs.GetInt("SKILL16T", 0);
        skill17ok = PlayerPrefs.GetInt("SKILL17T", 0);
        skill18ok = PlayerPrefs.GetInt("SKILL18T", 0);
        skill19ok = PlayerPrefs.GetInt("SKILL19T", 0);
        skill20ok = PlayerPrefs.GetInt("SKILL20T", 0);
        skill21ok = PlayerPrefs.GetInt("SKILL21T", 0);
        skill22ok = PlayerPrefs.GetInt("SKILL22T", 0);
        skill23ok = PlayerPrefs.GetInt("SKILL23T", 0);
        skill24ok = PlayerPrefs.GetInt("SKILL24T", 0);
        skill25ok = PlayerPrefs.GetInt("SKILL25T", 0);
        skill26ok = PlayerPrefs.GetInt("SKILL26T", 0);
        skill27ok = PlayerPrefs.GetInt("SKILL27T", 0);
        skill28ok = PlayerPrefs.GetInt("SKILL28T", 0);
        skill29ok = PlayerPrefs.GetInt("SKILL29T", 0);

        // The same lookup for the labels. Each TextnT object must be active and carry a Text
        // component, or the GetComponent<Text>() calls in the restore blocks fail.
        sp0 = GameObject.Find("Text0T");
        sp1 = GameObject.Find("Text1T");
        sp2 = GameObject.Find("Text2T");
        sp3 = GameObject.Find("Text3T");
        sp4 = GameObject.Find("Text4T");
        sp5 = GameObject.Find("Text5T");
        sp6 = GameObject.Find("Text6T");
        sp7 = GameObject.Find("Text7T");
        sp8 = GameObject.Find("Text8T");
        sp9 = GameObject.Find("Text9T");
        sp10 = GameObject.Find("Text10T");
        sp11 = GameObject.Find("Text11T");
        sp12 = GameObject.Find("Text12T");
        sp13 = GameObject.Find("Text13T");
        sp14 = GameObject.Find("Text14T");
        sp15 = GameObject.Find("Text15T");
        sp16 = GameObject.Find("Text16T");
        sp17 = GameObject.Find("Text17T");
        sp18 = GameObject.Find("Text18T");
        sp19 = GameObject.Find("Text19T");
        sp20 = GameObject.Find("Text20T");
        sp21 = GameObject.Find("Text21T");
        sp22 = GameObject.Find("Text22T");
        sp23 = GameObject.Find("Text23T");
        sp24 = GameObject.Find("Text24T");
        sp25 = GameObject.Find("Text25T");
        sp26 = GameObject.Find("Text26T");
        sp27 = GameObject.Find("Text27T");
        sp28 = GameObject.Find("Text28T");
        sp29 = GameObject.Find("Text29T");

        // Restore pass. Each block is independent and only fills lines and sets interactable to
        // true, so block order and repeated work never undo one another. A learned skill
        // re-enables its own button, so it can still be clicked to report that it is mastered. It
        // also enables the buttons it leads to, the same ones the matching MasterClick branch
        // opens.
        if (lg == "jp")
        {
            // Skill 0 is the root of two paths: line0 leads toward skill 1 and line4 toward skill
            // 5, so learning it opens both.
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
                sp0.GetComponent<Text>().text = master;
            }

            // Skills 1 to 3 form a chain in which each fills its own line and opens the next
            // index: 1 opens 2, 2 opens 3, and 3 opens 4.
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

            // Skill 4 fills line10 and opens skill 11. This block does not set skill 4's own
            // button; only skill 3's block does that.
            if (skill4ok == 1)
            {
                line10.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                sp4.GetComponent<Text>().text = master;
            }

            // Skill 5 starts the second path from skill 0 and opens skill 6 through line5.
            if (skill5ok == 1)
            {
                line5.GetComponent<Image>().fillAmount = 1;
                skill5.interactable = true;
                skill6.interactable = true;
                sp5.GetComponent<Text>().text = master;
            }

            // Skill 6 fills both line6 and line7 and opens both skill 7 and skill 8, forking the
            // path.
            if (skill6ok == 1)
            {
                line6.GetComponent<Image>().fillAmount = 1;
                line7.GetComponent<Image>().fillAmount = 1;
                skill6.interactable = true;
                skill7.interactable = true;
                skill8.interactable = true;
                sp6.GetComponent<Text>().text = master;
            }

            // Skill 7 has no outgoing line, so only its own button and label are restored.
            if (skill7ok == 1)
            {
                skill7.interactable = true;
                sp7.GetComponent<Text>().text = master;
            }

            // Skills 8 and 9 continue from skill 6: 8 opens 9, and 9 opens 10.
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

            // Skill 10 fills line16 and unlocks skill 17, as learning it does. Skill 15 and line14
            // belong to skill 11.
            if (skill10ok == 1)
            {
                line16.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = master;
            }

            // Skill 11, opened by skill 4, fills line11 and line14 and opens both skill 12 and
            // skill 15.
            if (skill11ok == 1)
            {
                line11.GetComponent<Image>().fillAmount = 1;
                line14.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                skill12.interactable = true;
                skill15.interactable = true;
                sp11.GetComponent<Text>().text = master;
            }

            // Skills 12 and 13 chain on toward skill 14: 12 opens 13, and 13 opens 14.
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

            // Skill 14 opens skill 22 through line21. Skills 16, 25 and 29 are leaves; each only
            // re-enables its own button and label.
            if (skill14ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                skill14.interactable = true;
                skill22.interactable = true;
                sp14.GetComponent<Text>().text = master;
            }

            // Skill 15 opens skill 16 through line15.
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

            // Skills 17 and 18 continue from skill 10: 17 opens 18, and 18 opens 19.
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

            // Skill 19 fills line25 and opens skill 26, the same line and button that skill 21's
            // block also restores.
            if (skill19ok == 1)
            {
                line25.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill26.interactable = true;
                sp19.GetComponent<Text>().text = master;
            }

            // Skill 20 fills line20 and opens skill 21.
            if (skill20ok == 1)
            {
                line20.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill20.interactable = true;
                skill21.interactable = true;
                sp20.GetComponent<Text>().text = master;
            }

            // Skill 21 joins both later paths. It fills line21 and line25, which are shared with
            // skills 14 and 19, and opens skills 22 and 26. Filling a line that is already full
            // changes nothing.
            if (skill21ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                line25.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill22.interactable = true;
                skill26.interactable = true;
                sp21.GetComponent<Text>().text = master;
            }

            // Skills 22 to 24 form a chain ending at skill 25.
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

            // Skills 26 to 28 form a chain ending at skill 29.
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

            // Written after every block, so the prompt is set even when no skill is learned. It
            // replaces any text the message area had in the scene and lasts until the first skill
            // is chosen.
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "習得するスキルを選択してください．";
        }

        //lgがjpじゃなかったとき
        else
        {
            // The same graph as the jp branch, block for block. Here, though, the labels and the
            // prompt are English literals rather than the master field, so they come out in
            // English for every language code except "jp".
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
                // A literal rather than the master field, so changing the master text does not
                // reach this branch.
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

            // As in the jp branch, skill 4 opens skill 11 through line10, and only skill 3's block
            // enables skill 4's own button.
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

            // Skill 21 again fills line21 and line25, shared with skills 14 and 19.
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

            // The English prompt is fixed here and does not pass through the language fields.
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Choose skill you want to master．";
            
        }
    }

//overrideのスキル習得リストに記載している
protected override void OnClick(string objectName)
    {
        // Dispatch by the clicked object's name, where the first match wins. The literal is the
        // receiver of Equals, so a null objectName fails every comparison and does not throw at
        // this point. The comparison is ordinal and case-sensitive, so scene object names must
        // match these literals exactly.
        if (("skill0T").Equals(objectName))
        {
            Skill0Click();
        }
        else if (("skill1T").Equals(objectName))
        {
            Skill1Click();
        }
        else if (("skill2T").Equals(objectName))
        {
            Skill2Click();
        }
        else if (("skill3T").Equals(objectName))
        {
            Skill3Click();
        }
        else if (("skill4T").Equals(objectName))
        {
            Skill4Click();
        }
        else if (("skill5T").Equals(objectName))
        {
            Skill5Click();
        }
        else if (("skill6T").Equals(objectName))
        {
            Skill6Click();
        }
        else if (("skill7T").Equals(objectName))
        {
            Skill7Click();
        }
        else if (("skill8T").Equals(objectName))
        {
            Skill8Click();
        }
        else if (("skill9T").Equals(objectName))
        {
            Skill9Click();
        }
        else if (("skill10T").Equals(objectName))
        {
            Skill10Click();
        }
        else if (("skill11T").Equals(objectName))
        {
            Skill11Click();
        }
        else if (("skill12T").Equals(objectName))
        {
            Skill12Click();
        }
        else if (("skill13T").Equals(objectName))
        {
            Skill13Click();
        }
        else if (("skill14T").Equals(objectName))
        {
            Skill14Click();
        }
        else if (("skill15T").Equals(objectName))
        {
            Skill15Click();
        }
        else if (("skill16T").Equals(objectName))
        {
            Skill16Click();
        }
        else if (("skill17T").Equals(objectName))
        {
            Skill17Click();
        }
        else if (("skill18T").Equals(objectName))
        {
            Skill18Click();
        }
        else if (("skill19T").Equals(objectName))
        {
            Skill19Click();
        }
        else if (("skill20T").Equals(objectName))
        {
            Skill20Click();
        }
        else if (("skill22T").Equals(objectName))
        {
            Skill22Click();
        }
        else if (("skill23T").Equals(objectName))
        {
            Skill23Click();
        }
        else if (("skill24T").Equals(objectName))
        {
            Skill24Click();
        }
        else if (("skill25T").Equals(objectName))
        {
            Skill25Click();
        }
        else if (("skill26T").Equals(objectName))
        {
            Skill26Click();
        }
        else if (("skill27T").Equals(objectName))
        {
            Skill27Click();
        }
        else if (("skill28T").Equals(objectName))
        {
            Skill28Click();
        }
        else if (("skill29T").Equals(objectName))
        {
            Skill29Click();
        }
        else if (("masterT").Equals(objectName))
        { 
            MasterClick();
        }
        else
        {
            // Any name without an entry in the chain, null included, ends here. A button routed to
            // this method under an unlisted name therefore throws when clicked.
            throw new System.Exception("Not implemented!!");
        }
    }

    /// <summary>
    /// Pattern shared by the SkillnClick methods. If YourSkillPoint.CanMaster accepts the skill's
    /// cost (1 here), show the description, remember the index in number, and enable masterB only
    /// while skill0ok is 0. A learned skill instead gets the mastered suffix and masterB disabled.
    /// If the cost is refused, only the text changes, with the nosp suffix; number and masterB keep
    /// their previous values.
    /// </summary>
    private void Skill0Click()
    {
        if (YourSkillPoint.CanMaster(1))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑";
            // Set before the mastered check, so a learned skill is remembered too; masterB stays
            // disabled for it, so it cannot be committed.
            number = 0;
            if (skill0ok ==0)
            {
                // Apart from this, the other handlers are the only code in this class that turns
                // masterB on, and each does so only on its unlearned path.
                masterB.interactable = true;
            }
            else
            {
                // Disabling masterB here explicitly withdraws an offer left by an earlier
                // unlearned choice, even though number has now moved to 0.
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 3. Named skills like this one show a full description: the Japanese text is written
    /// first and replaced when lg is "en", so any other code shows Japanese.
    /// </summary>
    private void Skill1Click()
    {
        if (YourSkillPoint.CanMaster(3))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "チェイン習得　\n攻撃がヒットしたときそこから電撃が発生するようになる.";
            
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master Chain.\nElectric shocks are generated from enemies attacked.";
            }

            number = 1;
            if (skill1ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                // The Japanese mastered message is a complete literal rather than the description
                // plus mastered, so a change to the description has to be repeated in all three
                // Japanese literals of this method.
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "チェイン習得　\n攻撃がヒットしたときそこから電撃が発生するようになる．\n習得済みです．";
                
                if (lg == "en")
                {
                    skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master Chain.\nElectric shocks are generated from enemies attacked." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "チェイン習得　\n攻撃がヒットしたときそこから電撃が発生するようになる.\nスキルポイントが足りません．";

            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master Chain.\nElectric shocks are generated from enemies attacked." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 5. Skills 2, 3 and 4 share the Chain-up text c + "↑"; only the index, the flag and the
    /// cost differ.
    /// </summary>
    private void Skill2Click()
    {
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 2;
            if (skill2ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 7, for the next Chain step after skill 2.
    /// </summary>
    private void Skill3Click()
    {
        if (YourSkillPoint.CanMaster(7))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 3;
            if (skill3ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 9. When learned, this skill opens the VETERAN tier through skill 11, and its
    /// MasterClick branch announces this with vt.
    /// </summary>
    private void Skill4Click()
    {
        if (YourSkillPoint.CanMaster(9))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 4;
            if (skill4ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 5, the same as skill 2, although this skill begins the DevilSpark path from skill 0.
    /// </summary>
    private void Skill5Click()
    {
        if (YourSkillPoint.CanMaster(5))
        {
            // Written unconditionally and overwritten for "en" on the next step, so the text shown
            // depends only on lg at the moment of the click.
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "デビルスパーク習得．\n攻撃時自分の周囲の敵のＨＰを必ず一定割合削るフィールドを展開するようになる．";
            
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master DevilSpark.\nWhen you attack, make field always cut a certain percentage of enemy's HP around you.";
            }

            number = 5;
            if (skill5ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "デビルスパーク習得．\n攻撃時自分の周囲の敵のＨＰを必ず一定割合削るフィールドを展開するようになる．習得済みです．";
                
                if (lg == "en")
                {
                    skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master DevilSpark.\nWhen you attack, make field always cut a certain percentage of enemy's HP around you." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "デビルスパーク習得．\n攻撃時自分の周囲の敵のＨＰを必ず一定割合削るフィールドを展開するようになる．スキルポイントが足りません．";
            
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master DevilSpark.\nWhen you attack, make field always cut a certain percentage of enemy's HP around you." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 7; shows the DevilSpark-up text ds + "↑".
    /// </summary>
    private void Skill6Click()
    {
        if (YourSkillPoint.CanMaster(7))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 6;
            if (skill6ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 9. ScapeGoat has no fragment field, so this method holds the text for both languages as
    /// literals.
    /// </summary>
    private void Skill7Click()
    {
        if (YourSkillPoint.CanMaster(9))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スケープゴート習得．\n攻撃を受けるとき，稀に回避し瞬間移動するようになる．";
           
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master ScapeGoat.\nSometimes avoid and teleport when you're attacked.";
            }

            number = 7;
            if (skill7ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スケープゴート習得．\n攻撃を受けるとき，稀に回避し瞬間移動するようになる．\n習得済みです．";
                
                if (lg == "en")
                {
                    skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master ScapeGoat.\nSometimes avoid and teleport when you're attacked." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スケープゴート習得．\n攻撃を受けるとき，稀に回避し瞬間移動するようになる．\nスキルポイントが足りません．";
            
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "Master ScapeGoat.\nSometimes avoid and teleport when you're attacked." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 7, equal to skill 6 although it is one step further along the path.
    /// </summary>
    private void Skill8Click()
    {
        if (YourSkillPoint.CanMaster(7))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 8;
            if (skill8ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 10. Like skill 4's branch, its MasterClick branch appends vt.
    /// </summary>
    private void Skill9Click()
    {
        if (YourSkillPoint.CanMaster(10))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 9;
            if (skill9ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 15; shows the same AGL-up text as skill 0 at a higher cost.
    /// </summary>
    private void Skill10Click()
    {
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑";
            number = 10;
            if (skill10ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20; the first skill past skill 4.
    /// </summary>
    private void Skill11Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 11;
            if (skill11ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20, the same as skill 11.
    /// </summary>
    private void Skill12Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 12;
            if (skill12ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 22.
    /// </summary>
    private void Skill13Click()
    {
        if (YourSkillPoint.CanMaster(22))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 13;
            if (skill13ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 25. Its MasterClick branch appends ms to announce the MASTER tier.
    /// </summary>
    private void Skill14Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 14;
            if (skill14ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20; an AGL-up step on the branch from skill 11.
    /// </summary>
    private void Skill15Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑";
            number = 15;
            if (skill15ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 25. A skill with no following skill whose description reuses the Chain-up text.
    /// </summary>
    private void Skill16Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 16;
            if (skill16ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20; a DevilSpark-up step opened by skill 10.
    /// </summary>
    private void Skill17Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 17;
            if (skill17ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 23.
    /// </summary>
    private void Skill18Click()
    {
        if (YourSkillPoint.CanMaster(23))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 18;
            if (skill18ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 26. Like skill 14's branch, its MasterClick branch appends ms.
    /// </summary>
    private void Skill19Click()
    {
        if (YourSkillPoint.CanMaster(26))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 19;
            // Writes the flag to the Unity console before the check; it does not affect the
            // outcome.
            Debug.Log(skill19ok);
            if (skill19ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 19. Shows the double arrow AGL + "↑↑", which skill 26 also uses.
    /// </summary>
    private void Skill20Click()
    {
        if (YourSkillPoint.CanMaster(19))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑";
            number = 20;
            if (skill20ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 30, the value that every handler from skill 22 to skill 29 passes.
    /// </summary>
    private void Skill22Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 22;
            if (skill22ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    private void Skill23Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 23;
            if (skill23ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    private void Skill24Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 24;
            if (skill24ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    private void Skill25Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑";
            number = 25;
            if (skill25ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = c + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 30. The double arrow matches the larger MOVE_SPEED step of 1 that its MasterClick
    /// branch applies.
    /// </summary>
    private void Skill26Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑";
            number = 26;
            if (skill26ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + "↑↑" + nosp;
        }
    }

    private void Skill27Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 27;
            if (skill27ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    private void Skill28Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 28;
            if (skill28ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 30; the last handler, for a skill that opens nothing.
    /// </summary>
    private void Skill29Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑";
            number = 29;
            if (skill29ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = ds + "↑" + nosp;
        }
    }

    /// <summary>
    /// Commits the skill stored in number. The branches are separate ifs, but number holds one
    /// value, so at most one runs; for -1 none runs and control goes straight to the reset. The
    /// branches follow one order: SkillLevelUp.Class1.SkillUp with a stat key and amount, the
    /// mastered label, outgoing lines and next buttons, the result message, the in-memory flag,
    /// YourSkillPoint.SkillPointChange with the cost, and SKILLnT saved as 1.
    /// </summary>
    private void MasterClick()
    {
        if (number == 0)
        {
            // The small AGL steps (skills 0, 10 and 15) pass 0.5 for MOVE_SPEED.
            SkillLevelUp.Class1.SkillUp("MOVE_SPEED", 0.5f);
            sp0.GetComponent<Text>().text = master;
            line0.GetComponent<Image>().fillAmount = 1;
            skill1.interactable = true;
            line4.GetComponent<Image>().fillAmount = 1;
            skill5.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + syouappu;
            Debug.Log("スキル０を習得した");
            skill0ok = 1;
            // The amount equals the cost that Skill0Click passed to CanMaster, here 1. Each branch
            // passes its own handler's cost in the same way, for example 9 for skill 4 and 30 for
            // skills 22 to 29.
            YourSkillPoint.SkillPointChange(1);
            // Saving the flag makes Start restore this skill on the next load. PlayerPrefs.Save
            // writes the preferences to disk now rather than at application exit.
            PlayerPrefs.SetInt("SKILL0T", 1);
            PlayerPrefs.Save();
        }
        if (number == 1)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            // Skills 1 to 4 also read the CHAINING float from PlayerPrefs (0 when the key is
            // absent), add 1 and save it. The later CHAINING branches (11 to 14, 16 and 22 to 25)
            // call only SkillUp.
            float chaining = PlayerPrefs.GetFloat("CHAINING", 0f);
            chaining++;
            PlayerPrefs.SetFloat("CHAINING", chaining);
            PlayerPrefs.Save();
            // The label, line and next button all change here, so the tree looks the way Start
            // would restore it after a reload.
            sp1.GetComponent<Text>().text = master;
            line1.GetComponent<Image>().fillAmount = 1;
            skill2.interactable = true;
            // The named skills 1, 5 and 7 announce themselves with a Japanese literal that is
            // replaced for "en"; the stat-up skills use the cup, dsup and AGL fragments instead.
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スキル「チェイン」を習得しました！";

            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "You mastered Chain!";
            }
            Debug.Log("スキル1を習得した");
            // Set before SkillPointChange and the save, so later clicks in this scene see the
            // skill as learned without reading PlayerPrefs.
            skill1ok = 1;
            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL1T", 1);
            PlayerPrefs.Save();
        }
        if (number == 2)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            float chaining = PlayerPrefs.GetFloat("CHAINING", 0f);
            chaining++;
            PlayerPrefs.SetFloat("CHAINING", chaining);
            PlayerPrefs.Save();
            sp2.GetComponent<Text>().text = master;
            line2.GetComponent<Image>().fillAmount = 1;
            skill3.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル2を習得した");
            skill2ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL2T", 1);
            PlayerPrefs.Save();
        }
        if (number == 3)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            float chaining = PlayerPrefs.GetFloat("CHAINING", 0f);
            chaining++;
            PlayerPrefs.SetFloat("CHAINING", chaining);
            PlayerPrefs.Save();
            sp3.GetComponent<Text>().text = master;
            line3.GetComponent<Image>().fillAmount = 1;
            skill4.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル3を習得した");
            skill3ok = 1;
            YourSkillPoint.SkillPointChange(7);
            PlayerPrefs.SetInt("SKILL3T", 1);
            PlayerPrefs.Save();
        }
        if (number == 4)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            float chaining = PlayerPrefs.GetFloat("CHAINING", 0f);
            chaining++;
            PlayerPrefs.SetFloat("CHAINING", chaining);
            PlayerPrefs.Save();
            sp4.GetComponent<Text>().text = master;
            line10.GetComponent<Image>().fillAmount = 1;
            skill11.interactable = true;
            // Appends vt, so the message is the Chain level-up line followed by the VETERAN notice
            // on a new line; skill 9's branch does the same with dsup.
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup + vt;
            Debug.Log("スキル4を習得した");
            skill4ok = 1;
            YourSkillPoint.SkillPointChange(9);
            PlayerPrefs.SetInt("SKILL4T", 1);
            PlayerPrefs.Save();
        }
        if (number == 5)
        {
            // SPARKING rises by 1 for each DevilSpark skill: 5, 6, 8, 9, 17, 18, 19 and 27 to 29.
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp5.GetComponent<Text>().text = master;
            line5.GetComponent<Image>().fillAmount = 1;
            skill6.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スキル「デビルスパーク」を習得しました！";

            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "You mastered DevilSpark!";
            }
            Debug.Log("スキル5を習得した");
            skill5ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL5T", 1);
            PlayerPrefs.Save();
        }
        if (number == 6)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp6.GetComponent<Text>().text = master;
            line6.GetComponent<Image>().fillAmount = 1;
            skill7.interactable = true;
            line7.GetComponent<Image>().fillAmount = 1;
            skill8.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル6を習得した");
            skill6ok = 1;
            YourSkillPoint.SkillPointChange(7);
            PlayerPrefs.SetInt("SKILL6T", 1);
            PlayerPrefs.Save();
        }
        if (number == 7)
        {
            // SCAPEGOAT appears only in this branch. Skill 7 opens nothing, so the branch fills no
            // line and enables no button.
            SkillLevelUp.Class1.SkillUp("SCAPEGOAT", 1);
            sp7.GetComponent<Text>().text = master;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = "スキル「スケープゴート」を習得しました！";
            
            if (lg == "en")
            {
                skillinfo.GetComponent<UnityEngine.UI.Text>().text = "You mastered ScapeGoat!";
            }
            Debug.Log("スキル7を習得した");
            skill7ok = 1;
            YourSkillPoint.SkillPointChange(9);
            PlayerPrefs.SetInt("SKILL7T", 1);
            PlayerPrefs.Save();
        }
        if (number == 8)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp8.GetComponent<Text>().text = master;
            line8.GetComponent<Image>().fillAmount = 1;
            skill9.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル8を習得した");
            skill8ok = 1;
            YourSkillPoint.SkillPointChange(7);
            PlayerPrefs.SetInt("SKILL8T", 1);
            PlayerPrefs.Save();
        }
        if (number == 9)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp9.GetComponent<Text>().text = master;
            line9.GetComponent<Image>().fillAmount = 1;
            skill10.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup + vt;
            Debug.Log("スキル9を習得した");
            skill9ok = 1;
            YourSkillPoint.SkillPointChange(10);
            PlayerPrefs.SetInt("SKILL9T", 1);
            PlayerPrefs.Save();
        }
        if (number == 10)
        {
            SkillLevelUp.Class1.SkillUp("MOVE_SPEED", 0.5f);
            sp10.GetComponent<Text>().text = master;
            line16.GetComponent<Image>().fillAmount = 1;
            skill17.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + syouappu;
            Debug.Log("スキル０を習得した");
            skill10ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL10T", 1);
            PlayerPrefs.Save();
        }
        if (number == 11)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp11.GetComponent<Text>().text = master;
            line11.GetComponent<Image>().fillAmount = 1;
            skill12.interactable = true;
            // Skill 11 opens two skills at once, matching its restore block in Start.
            line14.GetComponent<Image>().fillAmount = 1;
            skill15.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル1を習得した");
            skill11ok = 1;
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL11T", 1);
            PlayerPrefs.Save();
        }
        if (number == 12)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp12.GetComponent<Text>().text = master;
            line12.GetComponent<Image>().fillAmount = 1;
            skill13.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル2を習得した");
            skill12ok = 1;
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL12T", 1);
            PlayerPrefs.Save();
        }
        if (number == 13)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp13.GetComponent<Text>().text = master;
            line13.GetComponent<Image>().fillAmount = 1;
            skill14.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル13を習得した");
            skill13ok = 1;
            YourSkillPoint.SkillPointChange(22);
            PlayerPrefs.SetInt("SKILL13T", 1);
            PlayerPrefs.Save();
        }
        if (number == 14)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp14.GetComponent<Text>().text = master;
            // line21 is also filled by skill 21's restore block. Appending ms announces the MASTER
            // tier, as skill 19's branch does.
            line21.GetComponent<Image>().fillAmount = 1;
            skill22.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup + ms;
            Debug.Log("スキル14を習得した");
            skill14ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL14T", 1);
            PlayerPrefs.Save();
        }
        if (number == 15)
        {
            SkillLevelUp.Class1.SkillUp("MOVE_SPEED", 0.5f);
            sp15.GetComponent<Text>().text = master;
            line15.GetComponent<Image>().fillAmount = 1;
            skill16.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + syouappu;
            Debug.Log("スキル15を習得した");
            skill15ok = 1;
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL15T", 1);
            PlayerPrefs.Save();
        }
        if (number == 16)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp16.GetComponent<Text>().text = master;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル16を習得した");
            skill16ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL16T", 1);
            PlayerPrefs.Save();
        }
        if (number == 17)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp17.GetComponent<Text>().text = master;
            line17.GetComponent<Image>().fillAmount = 1;
            skill18.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル17を習得した");
            skill17ok = 1;
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL17T", 1);
            PlayerPrefs.Save();
        }
        if (number == 18)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp18.GetComponent<Text>().text = master;
            line18.GetComponent<Image>().fillAmount = 1;
            skill19.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル18を習得した");
            skill18ok = 1;
            YourSkillPoint.SkillPointChange(23);
            PlayerPrefs.SetInt("SKILL18T", 1);
            PlayerPrefs.Save();
        }
        if (number == 19)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp19.GetComponent<Text>().text = master;
            // Fills line25, which skill 21's restore block also fills, and opens skill 26.
            line25.GetComponent<Image>().fillAmount = 1;
            skill26.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup + ms;
            Debug.Log("スキル19を習得した");
            skill19ok = 1;
            YourSkillPoint.SkillPointChange(26);
            PlayerPrefs.SetInt("SKILL19T", 1);
            PlayerPrefs.Save();
        }
        if (number == 22)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp22.GetComponent<Text>().text = master;
            line22.GetComponent<Image>().fillAmount = 1;
            skill23.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル22を習得した");
            skill22ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL22T", 1);
            PlayerPrefs.Save();
        }
        if (number == 23)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp23.GetComponent<Text>().text = master;
            line23.GetComponent<Image>().fillAmount = 1;
            skill24.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル23を習得した");
            skill23ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL23T", 1);
            PlayerPrefs.Save();
        }
        if (number == 24)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp24.GetComponent<Text>().text = master;
            line24.GetComponent<Image>().fillAmount = 1;
            skill25.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル24を習得した");
            skill24ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL24T", 1);
            PlayerPrefs.Save();
        }
        if (number == 25)
        {
            SkillLevelUp.Class1.SkillUp("CHAINING", 1);
            sp25.GetComponent<Text>().text = master;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = cup;
            Debug.Log("スキル25を習得した");
            skill25ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL25T", 1);
            PlayerPrefs.Save();
        }
        if (number == 26)
        {
            // Amount 1 here, against 0.5 for skills 0, 10 and 15; tyuappu reports it in place of
            // syouappu.
            SkillLevelUp.Class1.SkillUp("MOVE_SPEED", 1);
            sp26.GetComponent<Text>().text = master;
            line26.GetComponent<Image>().fillAmount = 1;
            skill27.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = AGL + tyuappu;
            Debug.Log("スキル26を習得した");
            skill26ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL26T", 1);
            PlayerPrefs.Save();
        }
        if (number == 27)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp27.GetComponent<Text>().text = master;
            line27.GetComponent<Image>().fillAmount = 1;
            skill28.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル7を習得した");
            skill27ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL27T", 1);
            PlayerPrefs.Save();
        }
        if (number == 28)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp28.GetComponent<Text>().text = master;
            line28.GetComponent<Image>().fillAmount = 1;
            skill29.interactable = true;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル28を習得した");
            skill28ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL28T", 1);
            PlayerPrefs.Save();
        }
        if (number == 29)
        {
            SkillLevelUp.Class1.SkillUp("SPARKING", 1);
            sp29.GetComponent<Text>().text = master;
            skillinfo.GetComponent<UnityEngine.UI.Text>().text = dsup;
            Debug.Log("スキル29を習得した");
            skill29ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL29T", 1);
            PlayerPrefs.Save();
        }
        // Clearing the selection after any branch means the player must choose a skill again
        // before committing another one.
        number = -1;
        // Disabled even when no branch ran, so only the next SkillnClick that finds an affordable,
        // unlearned skill turns masterB back on.
        masterB.interactable = false;
        Debug.Log("習得");
    }
}
