/*
 * Runs a 30-skill upgrade screen whose state lives in PlayerPrefs. Start reads the language code
 * and swaps the message strings to English for "en". It then finds the connector images and labels
 * by name, loads each saved SKILLN flag, and replays the learned skills onto the buttons, lines
 * and labels. OnClick sends each pressed object name either to the selection handler with the same
 * index or to MasterClick. A selection handler checks the cost with YourSkillPoint.CanMaster,
 * shows the skill text, records the index in the static number and arms masterB. MasterClick then
 * changes the stat, opens the children and saves the flag, so Start must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill-tree screen. Each of the 30 skills has a button (skillN), a saved flag "SKILLN" (1 when
/// learned), a label (spN, "TextN") that shows the learned mark, and for most skills connector
/// images (lineN, "LineN") that fill in once the skill is learned. Picking a skill arms masterB,
/// and pressing masterB learns the armed skill.
/// </summary>
public class SkillButtonController : SkillGetManager
{
    /// <summary>
    /// Japanese texts are the defaults. Start overwrites them only when the saved language is "en",
    /// so any other value keeps these strings.
    /// </summary>
    private string atk1 = "攻撃スピード↑";
    /// <summary>
    /// Skill0Click, Skill2Click and Skill11Click show this text when the chosen attack speed skill
    /// is already learned. The same three handlers share atk1 for the name and atknosp for the
    /// refused case, so editing one of these texts changes all three skills at once.
    /// </summary>
    private string atkmastered = "攻撃スピード↑\n習得済みです．";
    /// <summary>
    /// Each nosp text replaces the skill name whenever YourSkillPoint.CanMaster rejects the cost.
    /// That path never looks at the learned flag, so a learned skill the player cannot afford shows
    /// this text rather than the mastered one.
    /// </summary>
    private string atknosp = "攻撃スピード↑\nスキルポイントが足りません．";
    /// <summary>
    /// Used by Skill1Click, Skill5Click and Skill6Click. No field holds the plain HP name: those
    /// handlers write the literal "HP↑" as the name, and MasterClick builds its HP result message
    /// from the literal "HP" plus a suffix.
    /// </summary>
    private string hpmastered = "HP↑\n習得済みです．";
    private string hpnosp = "HP↑\nスキルポイントが足りません．";
    /// <summary>
    /// Only Skill19Click uses the atk2 texts. Skill 19 is also the one learn that takes 0.2 rather
    /// than 0.1 off ATTACK_SPEED.
    /// </summary>
    private string atk2 = "攻撃スピード↑↑";
    private string atk2mastered = "攻撃スピード↑↑\n習得済みです．";
    private string atk2nosp = "攻撃スピード↑↑\nスキルポイントが足りません．";
    /// <summary>
    /// The single-arrow damage texts belong to skills 4, 8 and 18. Each of these adds 1 to
    /// MAGIC_DAMAGE when it is learned.
    /// </summary>
    private string dmg1 = "ダメージ↑";
    private string dmgmastered = "ダメージ↑\n習得済みです．";
    private string dmgnosp = "ダメージ↑\nスキルポイントが足りません．";
    /// <summary>
    /// The double-arrow damage texts belong to skills 15, 22, 23 and 24. Each of these adds 5 to
    /// MAGIC_DAMAGE when it is learned, so all four together add 20.
    /// </summary>
    private string dmg2 = "ダメージ↑↑";
    private string dmg2mastered = "ダメージ↑↑\n習得済みです．";
    private string dmg2nosp = "ダメージ↑↑\nスキルポイントが足りません．";
    /// <summary>
    /// Only Skill17Click uses the life1 texts, and learning skill 17 adds 1 to PLAYER_HP. The life2
    /// texts below serve skills 16, 26, 27 and 28, which each add 5 instead.
    /// </summary>
    private string life1 = "ライフ↑";
    private string life1mastered = "ライフ↑\n習得済みです．";
    private string life1nosp = "ライフ↑\nスキルポイントが足りません．";
    private string life2 = "ライフ↑↑";
    private string life2mastered = "ライフ↑↑\n習得済みです．";
    private string life2nosp = "ライフ↑↑\nスキルポイントが足りません．";
    /// <summary>
    /// The 1UP texts serve skills 14, 25 and 29. Each of those learns adds one to the saved ZANKI
    /// count.
    /// </summary>
    private string oneup = "1UP";
    private string oneupmastered = "1UP\n習得済みです．";
    private string oneupnosp = "1UP\nスキルポイントが足りません．";
    /// <summary>
    /// The mov1 texts go with skill 9, which adds 0.5 to MOVE_SPEED. The mov2 texts go with skill
    /// 20, which adds 1.0.
    /// </summary>
    private string mov1 = "移動スピード↑";
    private string movmastered = "移動スピード↑\n習得済みです．";
    private string movnosp = "移動スピード↑\nスキルポイントが足りません．";
    private string mov2 = "移動スピード↑↑";
    private string mov2mastered = "移動スピード↑↑\n習得済みです．";
    private string mov2nosp = "移動スピード↑↑\nスキルポイントが足りません．";
    /// <summary>
    /// The single-arrow luck texts serve skills 3, 7, 12 and 13. Each of these adds 1 to LUCK when
    /// it is learned.
    /// </summary>
    private string lucky = "運↑";
    private string luckymastered = "運↑\n習得済みです．";
    private string luckynosp = "運↑\nスキルポイントが足りません．";
    private string lucky2 = "運↑↑";
    private string lucky2mastered = "運↑↑\n習得済みです．";
    private string lucky2nosp = "運↑↑\nスキルポイントが足りません．";
    /// <summary>
    /// The atkmaisu texts serve skills 10 and 21, the two learns that raise the saved MAISU count.
    /// </summary>
    private string atkmaisu = "攻撃枚数↑";
    private string atkmaisumastered = "攻撃枚数↑\n習得済みです．";
    private string atkmaisunosp = "攻撃枚数↑\nスキルポイントが足りません．";
    /// <summary>
    /// Label put on a learned skill's spN text. The Japanese restore branch in Start reads it,
    /// while the other branch writes the English literal directly.
    /// </summary>
    private string mastered = "習得済み";
    /// <summary>
    /// MasterClick uses these stat names to build its result message, always as one stat name
    /// followed by one suffix field. In English, kougekisupido plus syouappu reads "AtkSpeed has
    /// been upgraded!".
    /// </summary>
    private string kougekisupido = "攻撃スピード";
    private string damegi = "攻撃ダメージ";
    private string raihu = "ライフ";
    private string idouspido = "移動スピード";
    private string un = "運";
    /// <summary>
    /// The "syou" suffix goes with the single-arrow skills and the "tyu" suffix with the
    /// double-arrow skills; MasterClick joins them to a stat name such as kougekisupido.
    /// </summary>
    private string syouappu = "が小アップしました！";
    private string tyuappu = "が中アップしました！";
    /// <summary>
    /// Appended to the message for skill 9, which unlocks skill 10. Its counterpart master is
    /// appended for skill 20, which unlocks skill 21.
    /// </summary>
    private string veteran="\nVETERANスキルを習得できるようになりました！";
    private string master="\nMASTERスキルを習得できるようになりました！";
    /// <summary>
    /// Buttons are indexed to match objectName "skill0".."skill29" in OnClick, the "SKILLN" keys,
    /// and the "TextN" labels; renumbering one means renumbering all of them.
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
    /// <summary>
    /// Skills 25 and 29 close their chains and carry the highest cost, 30, in both the selection
    /// check and the charge.
    /// </summary>
    public Button skill29;

    /// <summary>
    /// Learn button. It stays interactable only while a not-yet-learned skill is selected, and
    /// MasterClick disables it again after every learn.
    /// </summary>
    public Button masterB;

    /// <summary>
    /// Connector images, found by name in Start. There are 29 of them, and their indexes do not
    /// follow the skill indexes: line4 joins 0 to 5, line6 and line7 leave 6, and line10, line14
    /// and line16 leave 10.
    /// </summary>
    GameObject line0;
    /// <summary>
    /// Every line N except line4, line7, line14, line16 and line25 joins skill N to skill N+1.
    /// Those five join 0 to 5, 6 to 8, 10 to 15, 10 to 17 and 21 to 26. Start and MasterClick must
    /// fill the same line for the same link.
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
    /// Per-skill labels found as "Text0".."Text29". They read the learned mark once a skill is
    /// learned.
    /// </summary>
    GameObject sp0;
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
    /// Mirror of the saved "SKILLN" flag. It is loaded once in Start and set to 1 in MasterClick,
    /// so the Click handlers can refuse a skill already learned without reading PlayerPrefs again.
    /// </summary>
    int skill0ok;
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
    /// One message panel is shared by the whole screen. Start writes the opening prompt, the
    /// selection handlers write the skill name or the mastered or no-SP text, and MasterClick
    /// writes the result. Every write goes through GetComponent&lt;Text&gt;(), so the object must
    /// carry a Text component.
    /// </summary>
    public GameObject skillinfo;

    /// <summary>
    /// Index of the selected skill, from 0 to 29, or -1 after a learn. It is static, so its value
    /// is shared by all instances and outlives this object. Because a static int starts at 0,
    /// pressing masterB before any selection would act on skill 0. Only masterB's interactable
    /// state stops that.
    /// </summary>
    static int number;

    /// <summary>
    /// Language code read from PlayerPrefs "LANGUAGE". Start compares it with "en" to switch the
    /// texts and with "jp" to pick the restore branch, and MasterClick compares it with "en" again
    /// for the literal messages.
    /// </summary>
    string lg;

    // Start is called before the first frame update
    void Start()
    {
        // Read before anything else, because the string swap below and the choice of restore
        // branch both depend on it.
        lg = PlayerPrefs.GetString("LANGUAGE");
        // The English texts apply only to the exact value "en". Every later read of the string
        // fields depends on this swap having run first.
        if (lg ==
          "en")
        {
            // The English values fill the same field-by-field roles as the Japanese defaults.
            // Because of that, the selection handlers and most MasterClick branches need no
            // language check of their own. Only MasterClick's fixed texts for skills 10, 14, 21,
            // 25 and 29 test lg again.
            atk1 = "AtkSpeed↑";
            atkmastered = "AtkSpeed↑\nMastered．";
            atknosp = "AtkSpeed↑\nYou need more SP．";
            hpmastered = "HP↑\nMastered．";
            hpnosp = "HP↑\nYou need more SP．";
            atk2 = "AtkSpeed↑↑";
            atk2mastered = "AtkSpeed↑↑\nMastered．";
            atk2nosp = "AtkSpeed↑↑\nYou need more SP．";

            dmg1 =
          "Atk↑";
            dmgmastered =
          "Atk↑\nMastered．";
            dmgnosp =
          "Atk↑\nYou need more SP．";

            dmg2 =
          "Atk↑↑";
            dmg2mastered =
          "Atk↑↑\nMastered．";
            dmg2nosp =
          "Atk↑↑\nYou need more SP．";
            life1 =
          "Life↑";
            life1mastered =
          "Life↑\nMastered．";
            life1nosp =
          "Life↑\nYou need more SP．";
            life2 =
          "Life↑↑";
            life2mastered =
          "Life↑↑\nMastered．";
            life2nosp =
          "Life↑↑\nYou need more SP．";

            // This assigns the value the field already holds, so the 1UP name reads the same in
            // both languages.
            oneup = "1UP";
            oneupmastered = "1UP\nMastered．";
            oneupnosp = "1UP\nYou need more SP．";

            mov1 = "MovSpeed↑";
            movmastered = "AGL↑\nMastered．";
            movnosp = "MoeveSpeed↑\nYou need more SP．";

            mov2 = "AGL↑↑";
            mov2mastered = "AGL↑↑\nMastered．";
            mov2nosp = "AGL↑↑\nYou need more SP．";

            lucky = "LUK↑";
            luckymastered = "LUK↑\nMastered．";
            luckynosp = "LUK↑\nYou need more SP．";

            lucky2 = "LUK↑↑";
            lucky2mastered = "LUK↑↑\nMastered．";
            lucky2nosp = "LUK↑↑\nYou need more SP．";

            atkmaisu = "Sheets↑";
            atkmaisumastered = "Sheets↑\nMastered．";
            atkmaisunosp = "Sheets↑\nYou need more SP．";

            // MasterClick writes this field to a skill's label after every learn. Swapping it here
            // keeps labels set during play in English, even though the non-"jp" restore below
            // writes its own literal.
            mastered = "Mastered";

            // The stat names are swapped together with the suffixes below. A result message is
            // always one name plus one suffix, so swapping only one of the two would mix both
            // languages in a single line.
            kougekisupido = "AtkSpeed";
            damegi = "ATK";
            raihu = "Life";
            idouspido = "MovSpeed";
            un = "LUK";
            // Both English suffixes begin with a space because they are joined directly after a
            // stat name, for example "MovSpeed" + syouappu gives "MovSpeed has been upgraded!".
            // The Japanese suffixes begin with no space.
            syouappu = " has been upgraded!";
            tyuappu = " has been 2 upgraded!";
            // Both notices begin with a line break, so they show on a new line under the upgrade
            // message they are appended to.
            veteran="\nYou can now master VETERAN skills!";
            master="\nYou can now master MASTER skills!";
        }



        // GameObject.Find returns only active objects. A line or label that is inactive when the
        // scene starts stays null here, and the first use of it below throws.
        line0 = GameObject.Find("Line0");
        line1 = GameObject.Find("Line1");
        line2 = GameObject.Find("Line2");
        line3 = GameObject.Find("Line3");
        line4 = GameObject.Find("Line4");
        line5 = GameObject.Find("Line5");
        line6 = GameObject.Find("Line6");
        line7 = GameObject.Find("Line7");
        line8 = GameObject.Find("Line8");
        line9 = GameObject.Find("Line9");
        line10 = GameObject.Find("Line10");
        line11 = GameObject.Find("Line11");
        line12 = GameObject.Find("Line12");
        line13 = GameObject.Find("Line13");
        line14 = GameObject.Find("Line14");
        line15 = GameObject.Find("Line15");
        line16 = GameObject.Find("Line16");
        line17 = GameObject.Find("Line17");
        line18 = GameObject.Find("Line18");
        line19 = GameObject.Find("Line19");
        line20 = GameObject.Find("Line20");
        line21 = GameObject.Find("Line21");
        line22 = GameObject.Find("Line22");
        line23 = GameObject.Find("Line23");
        line24 = GameObject.Find("Line24");
        line25 = GameObject.Find("Line25");
        line26 = GameObject.Find("Line26");
        line27 = GameObject.Find("Line27");
        line28 = GameObject.Find("Line28");

        // A missing key reads as 0, which means not learned. Only the value 1 counts as learned
        // below, so any other stored value also shows as not learned.
        skill0ok = PlayerPrefs.GetInt("SKILL0", 0);
        skill1ok = PlayerPrefs.GetInt("SKILL1", 0);
        skill2ok = PlayerPrefs.GetInt("SKILL2", 0);
        skill3ok = PlayerPrefs.GetInt("SKILL3", 0);
        skill4ok = PlayerPrefs.GetInt("SKILL4", 0);
        skill5ok = PlayerPrefs.GetInt("SKILL5", 0);
        skill6ok = PlayerPrefs.GetInt("SKILL6", 0);
        skill7ok = PlayerPrefs.GetInt("SKILL7", 0);
        skill8ok = PlayerPrefs.GetInt("SKILL8", 0);
        skill9ok = PlayerPrefs.GetInt("SKILL9", 0);
        skill10ok = PlayerPrefs.GetInt("SKILL10", 0);
        skill11ok = PlayerPrefs.GetInt("SKILL11", 0);
        skill12ok = PlayerPrefs.GetInt("SKILL12", 0);
        skill13ok = PlayerPrefs.GetInt("SKILL13", 0);
        skill14ok = PlayerPrefs.GetInt("SKILL14", 0);
        skill15ok = PlayerPrefs.GetInt("SKILL15", 0);
        skill16ok = PlayerPrefs.GetInt("SKILL16", 0);
        skill17ok = PlayerPrefs.GetInt("SKILL17", 0);
        skill18ok = PlayerPrefs.GetInt("SKILL18", 0);
        skill19ok = PlayerPrefs.GetInt("SKILL19", 0);
        skill20ok = PlayerPrefs.GetInt("SKILL20", 0);
        skill21ok = PlayerPrefs.GetInt("SKILL21", 0);
        skill22ok = PlayerPrefs.GetInt("SKILL22", 0);
        skill23ok = PlayerPrefs.GetInt("SKILL23", 0);
        skill24ok = PlayerPrefs.GetInt("SKILL24", 0);
        skill25ok = PlayerPrefs.GetInt("SKILL25", 0);
        skill26ok = PlayerPrefs.GetInt("SKILL26", 0);
        skill27ok = PlayerPrefs.GetInt("SKILL27", 0);
        skill28ok = PlayerPrefs.GetInt("SKILL28", 0);
        skill29ok = PlayerPrefs.GetInt("SKILL29", 0);


        // The labels are looked up after the flags are loaded and before the restore below, which
        // writes to them. The scene objects must be named Text0 to Text29, and any label not found
        // stays null.
        sp0 = GameObject.Find("Text0");
        sp1 = GameObject.Find("Text1");
        sp2 = GameObject.Find("Text2");
        sp3 = GameObject.Find("Text3");
        sp4 = GameObject.Find("Text4");
        sp5 = GameObject.Find("Text5");
        sp6 = GameObject.Find("Text6");
        sp7 = GameObject.Find("Text7");
        sp8 = GameObject.Find("Text8");
        sp9 = GameObject.Find("Text9");
        sp10 = GameObject.Find("Text10");
        sp11 = GameObject.Find("Text11");
        sp12 = GameObject.Find("Text12");
        sp13 = GameObject.Find("Text13");
        sp14 = GameObject.Find("Text14");
        sp15 = GameObject.Find("Text15");
        sp16 = GameObject.Find("Text16");
        sp17 = GameObject.Find("Text17");
        sp18 = GameObject.Find("Text18");
        sp19 = GameObject.Find("Text19");
        sp20 = GameObject.Find("Text20");
        sp21 = GameObject.Find("Text21");
        sp22 = GameObject.Find("Text22");
        sp23 = GameObject.Find("Text23");
        sp24 = GameObject.Find("Text24");
        sp25 = GameObject.Find("Text25");
        sp26 = GameObject.Find("Text26");
        sp27 = GameObject.Find("Text27");
        sp28 = GameObject.Find("Text28");
        sp29 = GameObject.Find("Text29");




        // Restores the tree from the saved flags. Each learned skill fills its outgoing lines,
        // keeps itself interactable so it can be selected to see its "learned" text, and enables
        // its children. Buttons not enabled here keep the interactable state the scene gives them.
        // The blocks depend only on the flags, not on each other, so their order does not matter.
        if (lg == "jp")
        {
            // Skill 0 is the root. It opens skill 1 through line0 and skill 5 through line4.
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
                // This branch runs only when lg is "jp", so the English swap above did not run and
                // mastered still holds its Japanese default.
                sp0.GetComponent<Text>().text = mastered;
            }

            // Skills 1 to 3 form a chain under the root: each learned skill fills line N and
            // enables skill N+1, ending at the leaf 4.
            if (skill1ok == 1)
            {
                line1.GetComponent<Image>().fillAmount = 1;
                skill1.interactable = true;
                skill2.interactable = true;
                sp1.GetComponent<Text>().text = mastered;
            }
            if (skill2ok == 1)
            {
                line2.GetComponent<Image>().fillAmount = 1;
                skill2.interactable = true;
                skill3.interactable = true;
                sp2.GetComponent<Text>().text = mastered;
            }

            if (skill3ok == 1)
            {
                line3.GetComponent<Image>().fillAmount = 1;
                skill3.interactable = true;
                skill4.interactable = true;
                sp3.GetComponent<Text>().text = mastered;
            }

            // Skills 4, 7, 14, 16, 25 and 29 are leaves: they have no outgoing line and enable no
            // child.
            if (skill4ok == 1)
            {
                skill4.interactable = true;
                sp4.GetComponent<Text>().text = mastered;
            }

            // Skill 5 starts the second chain under the root. Once it is learned, it opens skill 6
            // through line5.
            if (skill5ok == 1)
            {
                line5.GetComponent<Image>().fillAmount = 1;
                skill5.interactable = true;
                skill6.interactable = true;
                sp5.GetComponent<Text>().text = mastered;
            }
            // Skill 6 branches two ways: line6 leads to the leaf 7, and line7 leads to 8, which
            // continues the chain toward 9 and 10.
            if (skill6ok == 1)
            {
                line6.GetComponent<Image>().fillAmount = 1;
                line7.GetComponent<Image>().fillAmount = 1;
                skill6.interactable = true;
                skill7.interactable = true;
                skill8.interactable = true;
                sp6.GetComponent<Text>().text = mastered;
            }
            if (skill7ok == 1)
            {
                skill7.interactable = true;
                sp7.GetComponent<Text>().text = mastered;
            }
            // Skill 8 is the only parent of skill 9 here, so the path from the root to skill 10
            // runs 0, 5, 6, 8, 9, 10.
            if (skill8ok == 1)
            {
                line8.GetComponent<Image>().fillAmount = 1;
                skill8.interactable = true;
                skill9.interactable = true;
                sp8.GetComponent<Text>().text = mastered;
            }

            // In both restore branches and in MasterClick, only skill 9 enables skill 10.
            // Everything from 10 down stays locked until skill 9 is learned.
            if (skill9ok == 1)
            {
                line9.GetComponent<Image>().fillAmount = 1;
                skill9.interactable = true;
                skill10.interactable = true;
                sp9.GetComponent<Text>().text = mastered;
            }
            // Skill 10 is the only three-way branch. It opens 11 through line10, 15 through
            // line14, and 17 through line16.
            if (skill10ok == 1)
            {
                line10.GetComponent<Image>().fillAmount = 1;
                line14.GetComponent<Image>().fillAmount = 1;
                line16.GetComponent<Image>().fillAmount = 1;

                skill10.interactable = true;
                skill11.interactable = true;
                skill15.interactable = true;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = mastered;
            }
            // Skills 11, 12 and 13 form the first branch under skill 10, each opening the next,
            // and the chain ends at the 1UP leaf 14.
            if (skill11ok == 1)
            {
                line11.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                skill12.interactable = true;
                sp11.GetComponent<Text>().text = mastered;
            }
            if (skill12ok == 1)
            {
                line12.GetComponent<Image>().fillAmount = 1;
                skill12.interactable = true;
                skill13.interactable = true;
                sp12.GetComponent<Text>().text = mastered;
            }
            if (skill13ok == 1)
            {
                line13.GetComponent<Image>().fillAmount = 1;
                skill13.interactable = true;
                skill14.interactable = true;
                sp13.GetComponent<Text>().text = mastered;
            }
            if (skill14ok == 1)
            {
                skill14.interactable = true;
                sp14.GetComponent<Text>().text = mastered;
            }
            // Skill 15 heads the second branch under skill 10 and opens only the leaf 16 through
            // line15.
            if (skill15ok == 1)
            {
                line15.GetComponent<Image>().fillAmount = 1;
                skill15.interactable = true;
                skill16.interactable = true;
                sp15.GetComponent<Text>().text = mastered;
            }
            if (skill16ok == 1)
            {
                skill16.interactable = true;
                sp16.GetComponent<Text>().text = mastered;
            }
            // Skills 17 to 20 form the third branch under skill 10. Each one fills line N and
            // enables skill N+1, up to skill 21.
            if (skill17ok == 1)
            {
                line17.GetComponent<Image>().fillAmount = 1;
                skill17.interactable = true;
                skill18.interactable = true;
                sp17.GetComponent<Text>().text = mastered;
            }
            if (skill18ok == 1)
            {
                line18.GetComponent<Image>().fillAmount = 1;
                skill18.interactable = true;
                skill19.interactable = true;
                sp18.GetComponent<Text>().text = mastered;
            }
            if (skill19ok == 1)
            {
                line19.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill20.interactable = true;
                sp19.GetComponent<Text>().text = mastered;
            }
            // Skill 20 opens skill 21 through line20. Skill 21 is the only gate to skills 22 to
            // 29, so none of those can be enabled here before skill 20 is learned.
            if (skill20ok == 1)
            {
                line20.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill20.interactable = true;
                skill21.interactable = true;
                sp20.GetComponent<Text>().text = mastered;
            }
            // Skill 21 branches two ways. It opens 22 through line21 and 26 through line25.
            if (skill21ok == 1)
            {
                line21.GetComponent<Image>().fillAmount = 1;
                line25.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill22.interactable = true;
                skill26.interactable = true;
                sp21.GetComponent<Text>().text = mastered;
            }
            // Skills 22, 23 and 24 form a chain under 21 that ends at the 1UP leaf 25.
            if (skill22ok == 1)
            {
                line22.GetComponent<Image>().fillAmount = 1;
                skill22.interactable = true;
                skill23.interactable = true;
                sp22.GetComponent<Text>().text = mastered;
            }

            if (skill23ok == 1)
            {
                line23.GetComponent<Image>().fillAmount = 1;
                skill23.interactable = true;
                skill24.interactable = true;
                sp23.GetComponent<Text>().text = mastered;
            }
            if (skill24ok == 1)
            {
                line24.GetComponent<Image>().fillAmount = 1;
                skill24.interactable = true;
                skill25.interactable = true;
                sp24.GetComponent<Text>().text = mastered;
            }
            if (skill25ok == 1)
            {
                skill25.interactable = true;
                sp25.GetComponent<Text>().text = mastered;
            }

            // Skills 26, 27 and 28 form the other chain under 21, ending at the 1UP leaf 29, and
            // each adds 5 to PLAYER_HP when learned.
            if (skill26ok == 1)
            {
                line26.GetComponent<Image>().fillAmount = 1;
                skill26.interactable = true;
                skill27.interactable = true;
                sp26.GetComponent<Text>().text = mastered;
            }
            if (skill27ok == 1)
            {
                line27.GetComponent<Image>().fillAmount = 1;
                skill27.interactable = true;
                skill28.interactable = true;
                sp27.GetComponent<Text>().text = mastered;
            }
            if (skill28ok == 1)
            {
                line28.GetComponent<Image>().fillAmount = 1;
                skill28.interactable = true;
                skill29.interactable = true;
                sp28.GetComponent<Text>().text = mastered;
            }
            if (skill29ok == 1)
            {
                skill29.interactable = true;
                sp29.GetComponent<Text>().text = mastered;
            }
            // Default prompt shown until a skill button is pressed.
            skillinfo.GetComponent<Text>().text = "習得するスキルを選択してください．";
        }
        else
        {
            // This branch is taken for every lg other than "jp": "en", the empty string that
            // GetString returns for a missing key, or any other code. It writes the English
            // literal "Mastered" whatever the string swap did. Its blocks match the jp branch one
            // for one, so any change to the tree must be made in both branches and in MasterClick.
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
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
                skill4.interactable = true;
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
                line10.GetComponent<Image>().fillAmount = 1;
                line14.GetComponent<Image>().fillAmount = 1;
                line16.GetComponent<Image>().fillAmount = 1;

                skill10.interactable = true;
                skill11.interactable = true;
                skill15.interactable = true;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = "Mastered";
            }
            if (skill11ok == 1)
            {
                line11.GetComponent<Image>().fillAmount = 1;
                skill11.interactable = true;
                skill12.interactable = true;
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
                skill14.interactable = true;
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
                line19.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill20.interactable = true;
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
            skillinfo.GetComponent<Text>().text = "Choose skill you want to master.";
        }

    }

    /// <summary>
    /// Dispatch from the base class by the pressed object's name. Names must match exactly and are
    /// case-sensitive. Any other name throws, so every button wired to this manager needs a branch
    /// here.
    /// </summary>
    protected override void OnClick(string objectName)
    {
        // Each "skillN" name goes to the handler with the same index, and "master" goes to
        // MasterClick. The names are all distinct, so at most one branch runs per click even
        // though they are tested in order.
        if ("skill0".Equals(objectName))
        {
            Skill0Click();
        }
        else if ("skill1".Equals(objectName))
        {
            Skill1Click();
        }
        else if ("skill2".Equals(objectName))
        {
            Skill2Click();
        }
        else if ("skill3".Equals(objectName))
        {
            Skill3Click();
        }
        else if ("skill4".Equals(objectName))
        {
            Skill4Click();
        }
        else if ("skill5".Equals(objectName))
        {
            Skill5Click();
        }
        else if ("skill6".Equals(objectName))
        {
            Skill6Click();
        }
        else if ("skill7".Equals(objectName))
        {
            Skill7Click();
        }
        else if ("skill8".Equals(objectName))
        {
            Skill8Click();
        }
        else if ("skill9".Equals(objectName))
        {
            Skill9Click();
        }
        else if ("skill10".Equals(objectName))
        {
            Skill10Click();
        }
        else if ("skill11".Equals(objectName))
        {
            Skill11Click();
        }
        else if ("skill12".Equals(objectName))
        {
            Skill12Click();
        }
        else if ("skill13".Equals(objectName))
        {
            Skill13Click();
        }
        else if ("skill14".Equals(objectName))
        {
            Skill14Click();
        }
        else if ("skill15".Equals(objectName))
        {
            Skill15Click();
        }
        else if ("skill16".Equals(objectName))
        {
            Skill16Click();
        }
        else if ("skill17".Equals(objectName))
        {
            Skill17Click();
        }
        else if ("skill18".Equals(objectName))
        {
            Skill18Click();
        }
        else if ("skill19".Equals(objectName))
        {
            Skill19Click();
        }
        else if ("skill20".Equals(objectName))
        {
            Skill20Click();
        }
        else if ("skill21".Equals(objectName))
        {
            Skill21Click();
        }

        else if ("skill22".Equals(objectName))
        {
            Skill22Click();
        }

        else if ("skill23".Equals(objectName))
        {
            Skill23Click();
        }

        else if ("skill24".Equals(objectName))
        {
            Skill24Click();
        }

        else if ("skill25".Equals(objectName))
        {
            Skill25Click();
        }

        else if ("skill26".Equals(objectName))
        {
            Skill26Click();
        }

        else if ("skill27".Equals(objectName))
        {
            Skill27Click();
        }

        else if ("skill28".Equals(objectName))
        {
            Skill28Click();
        }

        else if ("skill29".Equals(objectName))
        {
            Skill29Click();
        }

        else if ("master".Equals(objectName))
        {
            // The learn button's object name must be exactly "master", not the field name masterB,
            // for this branch to match.
            MasterClick();
        }
        else
        {
            // An unmatched object name ends up here as an exception instead of being ignored.
            throw new System.Exception("Not implemented!!");
        }
    }

    /// <summary>
    /// Selection handler, and the pattern for Skill1Click to Skill29Click. When CanMaster(cost) is
    /// true, the handler shows the skill name, records the index in number, and arms masterB only
    /// if the skill is not yet learned. When CanMaster is false, the handler only shows the "not
    /// enough SP" text. In that case number and masterB keep their earlier state, so a previously
    /// armed selection stays armed.
    /// </summary>
    private void Skill0Click()
    {
        // The cost passed here must equal the cost MasterClick later passes to SkillPointChange
        // for the same index. For example, skill 0 uses 1 and 1, and skill 25 uses 30 and 30.
        // Changing only one side means the check and the charge would disagree.
        if (YourSkillPoint.CanMaster(1))
        {
            // The name is written first, and the else branch below replaces it with the mastered
            // text. As a result, a learned skill shows only the mastered text, while an unlearned
            // one shows only its name.
            skillinfo.GetComponent<Text>().text = atk1;
            // Set before the learned check, so a learned skill is still the current selection, but
            // masterB stays disabled for it.
            number = 0;
            if (skill0ok == 0)
            {
                // The selection handlers are the only code that sets masterB interactable, and
                // only for an unlearned skill. MasterClick and the else branch below both set it
                // back to false.
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atkmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atknosp;
        }
    }

    /// <summary>
    /// Costs 2, the same as Skill5Click. Both are single HP skills that add 1 to PLAYER_HP when
    /// MasterClick learns them.
    /// </summary>
    private void Skill1Click()
    {

        if (YourSkillPoint.CanMaster(2))
        {
            // Uses a literal instead of a field, so this text is the same in both languages.
            // Skill5Click and Skill6Click do the same.
            skillinfo.GetComponent<Text>().text = "HP↑";
            number = 1;
            if (skill1ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = hpmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = hpnosp;
        }
    }

    /// <summary>
    /// Costs 3 and shares the attack speed texts with skills 0 and 11.
    /// </summary>
    private void Skill2Click()
    {
        if (YourSkillPoint.CanMaster(3))
        {
            skillinfo.GetComponent<Text>().text = atk1;
            number = 2;
            if (skill2ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atkmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atknosp;
        }
    }

    /// <summary>
    /// Costs 4 and uses the single-arrow luck texts, which skills 7, 12 and 13 also use.
    /// </summary>
    private void Skill3Click()
    {
        if (YourSkillPoint.CanMaster(4))
        {
            skillinfo.GetComponent<Text>().text = lucky;
            number = 3;
            if (skill3ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luckymastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luckynosp;
        }
    }

    /// <summary>
    /// Costs 5, the highest cost in the first chain under the root, and uses the single-arrow
    /// damage texts.
    /// </summary>
    private void Skill4Click()
    {

        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = dmg1;
            number = 4;
            if (skill4ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmgmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmgnosp;
        }
    }

    /// <summary>
    /// Costs 2, the same as skill 1, though skill 5 sits on the other chain under the root.
    /// </summary>
    private void Skill5Click()
    {

        if (YourSkillPoint.CanMaster(2))
        {
            skillinfo.GetComponent<Text>().text = "HP↑";
            number = 5;
            if (skill5ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = hpmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = hpnosp;
        }
    }

    /// <summary>
    /// Costs 3, the same as skill 2. It is the last HP skill on this side of the tree.
    /// </summary>
    private void Skill6Click()
    {
        if (YourSkillPoint.CanMaster(3))
        {
            skillinfo.GetComponent<Text>().text = "HP↑";
            number = 6;
            if (skill6ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = hpmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = hpnosp;
        }
    }

    /// <summary>
    /// Costs 4. Skill 7 is a leaf, so learning it only adds to LUCK and marks its label.
    /// </summary>
    private void Skill7Click()
    {
        if (YourSkillPoint.CanMaster(4))
        {
            skillinfo.GetComponent<Text>().text = lucky;
            number = 7;
            if (skill7ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luckymastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luckynosp;
        }
    }

    /// <summary>
    /// Costs 4, the same as the luck leaf 7 that also hangs off skill 6, and uses the single-arrow
    /// damage texts.
    /// </summary>
    private void Skill8Click()
    {
        if (YourSkillPoint.CanMaster(4))
        {
            skillinfo.GetComponent<Text>().text = dmg1;
            number = 8;
            if (skill8ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmgmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmgnosp;
        }
    }

    /// <summary>
    /// Costs 5. This is the skill whose learn appends the VETERAN notice and opens skill 10.
    /// </summary>
    private void Skill9Click()
    {
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = mov1;
            number = 9;
            if (skill9ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = movmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = movnosp;
        }
    }

    private void Skill10Click()
    {
        // Skill 10 costs 10. It is the gate to the three branches 11, 15 and 17.
        if (YourSkillPoint.CanMaster(10))
        {
            skillinfo.GetComponent<Text>().text = atkmaisu;
            number = 10;
            if (skill10ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atkmaisumastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atkmaisunosp;
        }
    }

    /// <summary>
    /// From skill 11 to 13 the cost equals the index: 11, 12 and 13.
    /// </summary>
    private void Skill11Click()
    {
        if (YourSkillPoint.CanMaster(11))
        {
            skillinfo.GetComponent<Text>().text = atk1;
            number = 11;
            if (skill11ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atkmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atknosp;
        }
    }

    /// <summary>
    /// Costs 12, the same as skill 15 on the neighboring branch.
    /// </summary>
    private void Skill12Click()
    {
        if (YourSkillPoint.CanMaster(12))
        {
            skillinfo.GetComponent<Text>().text = lucky;
            number = 12;
            if (skill12ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luckymastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luckynosp;

        }
    }

    /// <summary>
    /// Costs 13, one more than skill 12 before it on the same chain.
    /// </summary>
    private void Skill13Click()
    {
        if (YourSkillPoint.CanMaster(13))
        {
            skillinfo.GetComponent<Text>().text = lucky;
            number = 13;
            if (skill13ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = luckymastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = luckynosp;
        }
    }

    /// <summary>
    /// Costs 15, not its index 14. MasterClick passes 15 for index 14 as well.
    /// </summary>
    private void Skill14Click()
    {
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = oneup;
            number = 14;
            if (skill14ok == 0)
            {
                masterB.interactable = true;

            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = oneupmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = oneupnosp;
        }
    }

    /// <summary>
    /// Costs 12 even though it comes after skill 14 in index order. It heads the damage branch
    /// under skill 10.
    /// </summary>
    private void Skill15Click()
    {
        if (YourSkillPoint.CanMaster(12))
        {
            skillinfo.GetComponent<Text>().text = dmg2;
            number = 15;
            if (skill15ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmg2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmg2nosp;
        }
    }

    /// <summary>
    /// Costs 15 and uses the life2 texts, since its learn adds 5 to PLAYER_HP.
    /// </summary>
    private void Skill16Click()
    {
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = life2;
            number = 16;
            if (skill16ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = life2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = life2nosp;
        }

    }

    /// <summary>
    /// Costs 15 and is the only user of the life1 texts.
    /// </summary>
    private void Skill17Click()
    {
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = life1;
            number = 17;
            if (skill17ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = life1mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = life1nosp;
        }
    }

    /// <summary>
    /// Costs 16 and uses the single-arrow damage texts, the same as skills 4 and 8.
    /// </summary>
    private void Skill18Click()
    {
        if (YourSkillPoint.CanMaster(16))
        {
            skillinfo.GetComponent<Text>().text = dmg1;
            number = 18;
            if (skill18ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmgmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmgnosp;
        }
    }

    /// <summary>
    /// Costs 18, two more than skill 18 before it, where most steps on this chain rise by one.
    /// </summary>
    private void Skill19Click()
    {
        if (YourSkillPoint.CanMaster(18))
        {
            skillinfo.GetComponent<Text>().text = atk2;
            number = 19;
            // Logs the learned flag of skill 19 each time it is selected. It has no effect on the
            // game.
            Debug.Log(skill19ok);
            if (skill19ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atk2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atk2nosp;
        }
    }

    /// <summary>
    /// Costs 19. This is the skill whose learn appends the MASTER notice and opens skill 21.
    /// </summary>
    private void Skill20Click()
    {
        if (YourSkillPoint.CanMaster(19))
        {
            skillinfo.GetComponent<Text>().text = mov2;
            number = 20;
            if (skill20ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = mov2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = mov2nosp;
        }
    }

    /// <summary>
    /// Costs 20 and shares the attack count texts with skill 10.
    /// </summary>
    private void Skill21Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = atkmaisu;
            number = 21;
            if (skill21ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = atkmaisumastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = atkmaisunosp;
        }

    }

    /// <summary>
    /// Skills 22, 23 and 24 each cost 25 and all show the double-arrow damage texts.
    /// </summary>
    private void Skill22Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = dmg2;
            number = 22;
            if (skill22ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmg2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmg2nosp;
        }
    }

    private void Skill23Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = dmg2;
            number = 23;
            if (skill23ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmg2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmg2nosp;
        }
    }

    private void Skill24Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = dmg2;
            number = 24;
            if (skill24ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = dmg2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = dmg2nosp;
        }
    }

    /// <summary>
    /// Costs 30 and ends the damage chain under skill 21.
    /// </summary>
    private void Skill25Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<Text>().text = oneup;
            number = 25;
            if (skill25ok == 0)
            {
                masterB.interactable = true;

            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = oneupmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = oneupnosp;
        }
    }

    /// <summary>
    /// Skills 26, 27 and 28 each cost 25 and all show the life2 texts.
    /// </summary>
    private void Skill26Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = life2;
            number = 26;
            if (skill26ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = life2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = life2nosp;
        }
    }

    private void Skill27Click()
    {

        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = life2;
            number = 27;
            if (skill27ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = life2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = life2nosp;
        }

    }
    private void Skill28Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = life2;
            number = 28;
            if (skill28ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = life2mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = life2nosp;
        }
    }

    /// <summary>
    /// Costs 30, the same as skill 25. Across all thirty skills the costs add up to 419.
    /// </summary>
    private void Skill29Click()
    {
        if (YourSkillPoint.CanMaster(30))
        {
            skillinfo.GetComponent<Text>().text = oneup;
            number = 29;
            if (skill29ok == 0)
            {
                masterB.interactable = true;

            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = oneupmastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = oneupnosp;
        }
    }

    /// <summary>
    /// Learns the skill recorded in number. Each branch:
    /// </summary>
    private void MasterClick()
    {
        // Every branch follows the same order: read the stat from PlayerPrefs, change it, save,
        // mark the label, fill any outgoing lines and enable children, show the result, set the
        // in-memory flag, pass the cost to SkillPointChange, then write and save SKILLN. The ifs
        // are not chained, but no branch changes number, so at most one runs. A value of -1 runs
        // none.
        if (number == 0)
        {
            // Attack speed is stored as a value that goes down with each upgrade. For example, 0.7
            // becomes 0.6. Learning skills 0, 2 and 11 (-0.1 each) and skill 19 (-0.2) takes 0.7
            // down to about 0.2. Float subtraction leaves small rounding.
            float AttackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
            AttackSpeed = AttackSpeed - 0.1f;
            PlayerPrefs.SetFloat("ATTACK_SPEED", AttackSpeed);
            // The stat is saved before the skill flag, so the flag is written only after the stat
            // change has been stored.
            PlayerPrefs.Save();
            sp0.GetComponent<Text>().text = mastered;
            line0.GetComponent<Image>().fillAmount = 1;
            // This matches the skill 0 block of the restore in Start, which fills the same two
            // lines and enables the same two children.
            skill1.interactable = true;
            line4.GetComponent<Image>().fillAmount = 1;
            skill5.interactable = true;
            skillinfo.GetComponent<Text>().text = kougekisupido + syouappu;
            Debug.Log("スキル０を習得した");
            skill0ok = 1;
            // Charges the same amount that Skill0Click passed to CanMaster.
            YourSkillPoint.SkillPointChange(1);
            // Start reads this flag the next time the screen loads to restore the learned skill,
            // and the Save after it writes the flag out at once.
            PlayerPrefs.SetInt("SKILL0", 1);
            PlayerPrefs.Save();
        }
        if (number == 1)
        {
            // Player HP defaults to 1.0 when the key is missing. The single-arrow skills add 1, so
            // 1.0 becomes 2.0. Skills 16, 26, 27 and 28 add 5.
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 1.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp1.GetComponent<Text>().text = mastered;
            line1.GetComponent<Image>().fillAmount = 1;
            skill2.interactable = true;
            // "HP" is a literal in both languages, so only the suffix follows lg. In English this
            // reads "HP has been upgraded!".
            skillinfo.GetComponent<Text>().text = "HP" + syouappu;
            Debug.Log("スキル1を習得した");
            skill1ok = 1;
            YourSkillPoint.SkillPointChange(2);
            PlayerPrefs.SetInt("SKILL1", 1);
            PlayerPrefs.Save();

        }

        // This is the same −0.1 step as skill 0. From the default 0.7 it gives 0.6, and after
        // skill 0 it takes 0.6 to about 0.5.
        if (number == 2)
        {
            float AttackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
            AttackSpeed = AttackSpeed - 0.1f;
            PlayerPrefs.SetFloat("ATTACK_SPEED", AttackSpeed);
            PlayerPrefs.Save();
            sp2.GetComponent<Text>().text = mastered;
            line2.GetComponent<Image>().fillAmount = 1;
            skill3.interactable = true;
            skillinfo.GetComponent<Text>().text = kougekisupido + syouappu;
            Debug.Log("スキル2を習得した");
            skill2ok = 1;
            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL2", 1);
            PlayerPrefs.Save();

        }

        if (number == 3)
        {
            // Luck starts at 0.0 when the key is missing. Skills 3, 7, 12 and 13 each add 1, so
            // all four give 4.0.
            float Luck = PlayerPrefs.GetFloat("LUCK", 0.0f);
            Luck = Luck + 1.0f;
            PlayerPrefs.SetFloat("LUCK", Luck);
            PlayerPrefs.Save();
            sp3.GetComponent<Text>().text = mastered;
            line3.GetComponent<Image>().fillAmount = 1;
            skill4.interactable = true;
            // un plus syouappu gives "LUK has been upgraded!" in English.
            skillinfo.GetComponent<Text>().text = un + syouappu;
            Debug.Log("スキル3を習得した");
            skill3ok = 1;
            YourSkillPoint.SkillPointChange(4);
            PlayerPrefs.SetInt("SKILL3", 1);
            PlayerPrefs.Save();
        }

        if (number == 4)
        {
            // Damage is stored under "MAGIC_DAMAGE". With no saved value, this branch starts from
            // 0.0, so a first learn gives 1.0.
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            Damage = Damage + 1.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp4.GetComponent<Text>().text = mastered;
            // This branch fills line4 and enables skill 5, the same link that skill 0 opens. The
            // restore in Start does not repeat it for skill 4.
            line4.GetComponent<Image>().fillAmount = 1;
            skill5.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + syouappu;
            Debug.Log("スキル4を習得した");
            skill4ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL4", 1);
            PlayerPrefs.Save();
        }

        // This is the second +1 HP step. With skills 1 and 5 learned from the default, PLAYER_HP
        // goes from 1.0 to 2.0 to 3.0.
        if (number == 5)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 1.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp5.GetComponent<Text>().text = mastered;
            line5.GetComponent<Image>().fillAmount = 1;
            skill6.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + syouappu;
            Debug.Log("スキル5を習得した");
            skill5ok = 1;
            YourSkillPoint.SkillPointChange(2);
            PlayerPrefs.SetInt("SKILL5", 1);
            PlayerPrefs.Save();
        }

        // This adds 1 to PLAYER_HP like skills 1 and 5, then opens both children of skill 6: 7
        // through line6 and 8 through line7.
        if (number == 6)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 1.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp6.GetComponent<Text>().text = mastered;
            line6.GetComponent<Image>().fillAmount = 1;
            skill7.interactable = true;
            line7.GetComponent<Image>().fillAmount = 1;
            skill8.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + syouappu;
            Debug.Log("スキル6を習得した");
            skill6ok = 1;
            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL6", 1);
            PlayerPrefs.Save();
        }
        if (number == 7)
        {
            float Luck = PlayerPrefs.GetFloat("LUCK", 0.0f);
            Luck = Luck + 1.0f;
            PlayerPrefs.SetFloat("LUCK", Luck);
            PlayerPrefs.Save();
            // Skill 7 is a leaf, so only its label changes.
            sp7.GetComponent<Text>().text = mastered;
            skillinfo.GetComponent<Text>().text = un + syouappu;
            Debug.Log("スキル7を習得した");
            skill7ok = 1;
            YourSkillPoint.SkillPointChange(4);
            PlayerPrefs.SetInt("SKILL7", 1);
            PlayerPrefs.Save();

        }
        if (number == 8)
        {
            // This branch reads "MAGIC_DAMAGE" with a default of 1.5. With no saved value, the
            // first learn stores 2.5. With a saved value, it adds 1 to that value, as skill 4
            // does.
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 1.5f);
            Damage++;
            // This writes the new damage value to the console and has no effect on the game.
            Debug.Log("魔法攻撃" + Damage);
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp8.GetComponent<Text>().text = mastered;
            line8.GetComponent<Image>().fillAmount = 1;
            skill9.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + syouappu;
            Debug.Log("スキル8を習得した");
            skill8ok = 1;
            YourSkillPoint.SkillPointChange(4);
            PlayerPrefs.SetInt("SKILL8", 1);
            PlayerPrefs.Save();
        }
        if (number == 9)
        {
            // Move speed defaults to 2.5. Skill 9 adds 0.5, so 2.5 becomes 3.0. Skill 20 adds 1.0,
            // so the two together reach 4.0 from the default.
            float MoveSpeed = PlayerPrefs.GetFloat("MOVE_SPEED", 2.5f);
            MoveSpeed = MoveSpeed + 0.5f;
            PlayerPrefs.SetFloat("MOVE_SPEED", MoveSpeed);
            PlayerPrefs.Save();
            sp9.GetComponent<Text>().text = mastered;
            line9.GetComponent<Image>().fillAmount = 1;
            skill10.interactable = true;
            // Joins the stat name, the small-up suffix and the VETERAN notice into one message.
            skillinfo.GetComponent<Text>().text = idouspido + syouappu+veteran;
            Debug.Log("スキル9を習得した");
            skill9ok = 1;
            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL9", 1);
            PlayerPrefs.Save();

        }

        if (number == 10)
        {
            // The attack count "MAISU" defaults to 1, so this learn stores 2, as the fixed "2"
            // message says.
            int maisu = PlayerPrefs.GetInt("MAISU", 1);
            maisu++;
            PlayerPrefs.SetInt("MAISU", maisu);
            PlayerPrefs.Save();
            sp10.GetComponent<Text>().text = mastered;
            // Opens all three branches at once: 11 through line10, 15 through line14, and 17
            // through line16. The restore for skill 10 in Start fills the same three lines and
            // enables the same three buttons.
            line10.GetComponent<Image>().fillAmount = 1;
            skill11.interactable = true;

            line14.GetComponent<Image>().fillAmount = 1;
            skill15.interactable = true;

            line16.GetComponent<Image>().fillAmount = 1;
            skill17.interactable = true;

            // Set in Japanese first and then overwritten for "en", so every other language value
            // keeps the Japanese text.
            skillinfo.GetComponent<Text>().text = "攻撃枚数が2枚に増えました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "The attack number increased to 2!";
            }
            Debug.Log("スキル０を習得した");
            skill10ok = 1;
            YourSkillPoint.SkillPointChange(10);
            PlayerPrefs.SetInt("SKILL10", 1);
            PlayerPrefs.Save();
        }

        // This is the third −0.1 attack speed step. After skills 0 and 2 it takes about 0.5 to
        // about 0.4.
        if (number == 11)
        {
            float AttackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
            AttackSpeed = AttackSpeed - 0.1f;
            PlayerPrefs.SetFloat("ATTACK_SPEED", AttackSpeed);
            PlayerPrefs.Save();
            sp11.GetComponent<Text>().text = mastered;
            line11.GetComponent<Image>().fillAmount = 1;
            skill12.interactable = true;
            skillinfo.GetComponent<Text>().text = kougekisupido + syouappu;
            Debug.Log("スキル1を習得した");
            skill11ok = 1;
            YourSkillPoint.SkillPointChange(11);
            PlayerPrefs.SetInt("SKILL11", 1);
            PlayerPrefs.Save();


        }

        // This adds 1 to LUCK from the 0.0 default and opens skill 13 through line12.
        if (number == 12)
        {
            float Luck = PlayerPrefs.GetFloat("LUCK", 0.0f);
            Luck = Luck + 1.0f;
            PlayerPrefs.SetFloat("LUCK", Luck);
            PlayerPrefs.Save();
            sp12.GetComponent<Text>().text = mastered;
            line12.GetComponent<Image>().fillAmount = 1;
            skill13.interactable = true;
            skillinfo.GetComponent<Text>().text = un + syouappu;
            Debug.Log("スキル2を習得した");
            skill12ok = 1;
            YourSkillPoint.SkillPointChange(12);
            PlayerPrefs.SetInt("SKILL12", 1);
            PlayerPrefs.Save();
        }
        // This adds 1 to LUCK and opens the 1UP leaf 14 through line13. After skills 3, 7 and 12
        // it takes 3.0 to 4.0.
        if (number == 13)
        {
            float Luck = PlayerPrefs.GetFloat("LUCK", 0.0f);
            Luck = Luck + 1.0f;
            PlayerPrefs.SetFloat("LUCK", Luck);
            PlayerPrefs.Save();
            sp13.GetComponent<Text>().text = mastered;
            line13.GetComponent<Image>().fillAmount = 1;
            skill14.interactable = true;
            skillinfo.GetComponent<Text>().text = un + syouappu;
            Debug.Log("スキル13を習得した");
            skill13ok = 1;
            YourSkillPoint.SkillPointChange(13);
            PlayerPrefs.SetInt("SKILL13", 1);
            PlayerPrefs.Save();
        }
        if (number == 14)
        {
            // Extra lives "ZANKI" default to 3, so the first 1UP stores 4. Skills 14, 25 and 29
            // each add one, which gives 6 from the default when all three are learned.
            int zanki = PlayerPrefs.GetInt("ZANKI", 3);
            zanki = zanki + 1;
            PlayerPrefs.SetInt("ZANKI", zanki);
            PlayerPrefs.Save();
            sp14.GetComponent<Text>().text = mastered;
            // The text is fixed and does not show the stored count. Only lg "en" replaces it with
            // the English line below.
            skillinfo.GetComponent<Text>().text = "残機が１増えました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Stocks have increased by 1!";
            }
            Debug.Log("スキル14を習得した");
            skill14ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL14", 1);
            PlayerPrefs.Save();
        }
        if (number == 15)
        {
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            // The double-arrow damage skills add 5. From a missing key, 0.0 becomes 5.0.
            Damage = Damage + 5.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp15.GetComponent<Text>().text = mastered;
            line15.GetComponent<Image>().fillAmount = 1;
            skill16.interactable = true;
            // damegi plus tyuappu reads "ATK has been 2 upgraded!" in English.
            skillinfo.GetComponent<Text>().text = damegi + tyuappu;
            Debug.Log("スキル15を習得した");
            skill15ok = 1;
            // Skill 15 costs 12, not its own index. Its check in Skill15Click uses 12 as well.
            YourSkillPoint.SkillPointChange(12);
            PlayerPrefs.SetInt("SKILL15", 1);
            PlayerPrefs.Save();
        }

        // This is a double-arrow HP learn that adds 5, so the default 1.0 becomes 6.0. Skill 16 is
        // a leaf, so no line or button changes.
        if (number == 16)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 5.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp16.GetComponent<Text>().text = mastered;
            skillinfo.GetComponent<Text>().text = "HP" + tyuappu;
            Debug.Log("スキル16を習得した");
            skill16ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL16", 1);
            PlayerPrefs.Save();
        }

        // This adds 1, like skills 1, 5 and 6, not 5 like the other HP skills under 10 and 21, and
        // opens skill 18 through line17.
        if (number == 17)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 1.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp17.GetComponent<Text>().text = mastered;
            line17.GetComponent<Image>().fillAmount = 1;
            skill18.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + syouappu;
            Debug.Log("スキル17を習得した");
            skill17ok = 1;
            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL17", 1);
            PlayerPrefs.Save();
        }

        // This adds 1 to MAGIC_DAMAGE from a 0.0 default, the same as skill 4, and opens skill 19
        // through line18.
        if (number == 18)
        {
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            Damage = Damage + 1.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp18.GetComponent<Text>().text = mastered;
            line18.GetComponent<Image>().fillAmount = 1;
            skill19.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + syouappu;
            Debug.Log("スキル18を習得した");
            skill18ok = 1;
            YourSkillPoint.SkillPointChange(16);
            PlayerPrefs.SetInt("SKILL18", 1);
            PlayerPrefs.Save();
        }

        if (number == 19)
        {
            float AttackSpeed = PlayerPrefs.GetFloat("ATTACK_SPEED", 0.7f);
            // This is the only attack speed step of 0.2. From 0.7 it gives 0.5.
            AttackSpeed = AttackSpeed - 0.2f;
            PlayerPrefs.SetFloat("ATTACK_SPEED", AttackSpeed);
            PlayerPrefs.Save();
            sp19.GetComponent<Text>().text = mastered;
            line19.GetComponent<Image>().fillAmount = 1;
            skill20.interactable = true;
            // kougekisupido plus tyuappu reads "AtkSpeed has been 2 upgraded!" in English.
            skillinfo.GetComponent<Text>().text = kougekisupido + tyuappu;
            Debug.Log("スキル19を習得した");
            skill19ok = 1;
            YourSkillPoint.SkillPointChange(18);
            PlayerPrefs.SetInt("SKILL19", 1);
            PlayerPrefs.Save();
        }

        if (number == 20)
        {
            float MoveSpeed = PlayerPrefs.GetFloat("MOVE_SPEED", 2.5f);
            MoveSpeed = MoveSpeed + 1.0f;
            PlayerPrefs.SetFloat("MOVE_SPEED", MoveSpeed);
            PlayerPrefs.Save();
            sp20.GetComponent<Text>().text = mastered;
            line20.GetComponent<Image>().fillAmount = 1;
            skill21.interactable = true;
            // Appends the MASTER notice, because skill 20 unlocks skill 21.
            skillinfo.GetComponent<Text>().text = idouspido + tyuappu+master;
            Debug.Log("スキル1０を習得した");
            skill20ok = 1;
            // The cost of 19 matches the cost that Skill20Click checks for this index.
            YourSkillPoint.SkillPointChange(19);
            PlayerPrefs.SetInt("SKILL20", 1);
            PlayerPrefs.Save();
        }

        if (number == 21)
        {
            // Reads "MAISU" with no default argument, so a missing key reads as 0 and this learn
            // stores 1. The message below always says 3, because it does not use the stored value.
            int maisu = PlayerPrefs.GetInt("MAISU");
            maisu = maisu + 1;
            PlayerPrefs.SetInt("MAISU", maisu);
            PlayerPrefs.Save();
            sp21.GetComponent<Text>().text = mastered;
            line21.GetComponent<Image>().fillAmount = 1;
            skill22.interactable = true;
            // Skill 21 opens two branches: 22 through line21 and 26 through line25.
            line25.GetComponent<Image>().fillAmount = 1;
            skill26.interactable = true;
            // The count in this text is fixed at 3. Only lg "en" replaces it with the English line
            // below.
            skillinfo.GetComponent<Text>().text = "攻撃枚数が3枚に増えました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "The attack number has increased to 3!";
            }
            Debug.Log("スキル21を習得した");
            skill21ok = 1;
            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL21", 1);
            PlayerPrefs.Save();

        }

        // This adds 5, like skill 15. Counting only skills 15, 22, 23 and 24 learned from a
        // missing key, MAGIC_DAMAGE reaches 20.0.
        if (number == 22)
        {
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            Damage = Damage + 5.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp22.GetComponent<Text>().text = mastered;
            line22.GetComponent<Image>().fillAmount = 1;
            skill23.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + tyuappu;
            Debug.Log("スキル22を習得した");
            skill22ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL22", 1);
            PlayerPrefs.Save();
        }

        // This is the second +5 damage step on the chain under 21, and it opens skill 24 through
        // line23.
        if (number == 23)
        {
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            Damage = Damage + 5.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp23.GetComponent<Text>().text = mastered;
            line23.GetComponent<Image>().fillAmount = 1;
            skill24.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + tyuappu;
            Debug.Log("スキル23を習得した");
            skill23ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL23", 1);
            PlayerPrefs.Save();
        }

        // This is the last +5 damage step on this chain, and it opens the 1UP leaf 25 through
        // line24.
        if (number == 24)
        {
            float Damage = PlayerPrefs.GetFloat("MAGIC_DAMAGE", 0.0f);
            Damage = Damage + 5.0f;
            PlayerPrefs.SetFloat("MAGIC_DAMAGE", Damage);
            PlayerPrefs.Save();
            sp24.GetComponent<Text>().text = mastered;
            line24.GetComponent<Image>().fillAmount = 1;
            skill25.interactable = true;
            skillinfo.GetComponent<Text>().text = damegi + tyuappu;
            Debug.Log("スキル24を習得した");
            skill24ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL24", 1);
            PlayerPrefs.Save();
        }
        if (number == 25)
        {
            int zanki = PlayerPrefs.GetInt("ZANKI", 3);
            zanki = zanki + 1;
            PlayerPrefs.SetInt("ZANKI", zanki);
            PlayerPrefs.Save();
            sp25.GetComponent<Text>().text = mastered;
            skillinfo.GetComponent<Text>().text = "残機が１増えました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Stocks have increased by 1 !";
            }
            Debug.Log("スキル25を習得した");
            skill25ok = 1;
            // The 1UP skills at the end of the tree (25 and 29) cost 30. The earlier 1UP (14)
            // costs 15.
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL25", 1);
            PlayerPrefs.Save();
        }


        // This adds 5 to PLAYER_HP and opens skill 27 through line26. Skills 26, 27 and 28
        // together add 15.
        if (number == 26)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 5.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp26.GetComponent<Text>().text = mastered;
            line26.GetComponent<Image>().fillAmount = 1;
            skill27.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + tyuappu;
            Debug.Log("スキル26を習得した");
            skill26ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL26", 1);
            PlayerPrefs.Save();
        }

        // This adds 5 to PLAYER_HP and opens skill 28 through line27.
        if (number == 27)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 5.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp27.GetComponent<Text>().text = mastered;
            line27.GetComponent<Image>().fillAmount = 1;
            skill28.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + tyuappu;
            Debug.Log("スキル7を習得した");
            skill27ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL27", 1);
            PlayerPrefs.Save();
        }
        // This is the last HP step and opens the 1UP leaf 29 through line28. After skills 26 and
        // 27 from the default 1.0, it takes 11.0 to 16.0.
        if (number == 28)
        {
            float Hp = PlayerPrefs.GetFloat("PLAYER_HP", 1.0f);
            Hp = Hp + 5.0f;
            PlayerPrefs.SetFloat("PLAYER_HP", Hp);
            PlayerPrefs.Save();
            sp28.GetComponent<Text>().text = mastered;
            line28.GetComponent<Image>().fillAmount = 1;
            skill29.interactable = true;
            skillinfo.GetComponent<Text>().text = "HP" + tyuappu;
            Debug.Log("スキル28を習得した");
            skill28ok = 1;
            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL28", 1);
            PlayerPrefs.Save();
        }
        // This is the last 1UP. Skill 29 is a leaf, so only its label and the message change.
        if (number == 29)
        {
            int zanki = PlayerPrefs.GetInt("ZANKI", 3);
            zanki = zanki + 1;
            PlayerPrefs.SetInt("ZANKI", zanki);
            PlayerPrefs.Save();
            sp29.GetComponent<Text>().text = mastered;
            skillinfo.GetComponent<Text>().text = "残機が１増えました！";
            if (lg == "en")
            {
                skillinfo.GetComponent<Text>().text = "Stocks have increased by 1 !";
            }
            Debug.Log("スキル29を習得した");
            skill29ok = 1;
            YourSkillPoint.SkillPointChange(30);
            PlayerPrefs.SetInt("SKILL29", 1);
            PlayerPrefs.Save();
        }
        // Clears the selection and disarms masterB, so a second press cannot learn or charge the
        // same skill again until a skill button is pressed. With number at -1, no branch above can
        // match.
        number = -1;
        masterB.interactable = false;
        // This runs on every call, including when number matched no branch.
        Debug.Log("習得");
    }
}
