/*
 * Drives a 30-node skill tree screen. Start reads each node's learned flag from the PlayerPrefs
 * keys SKILL0F–SKILL29F and finds the connector images and status labels by name. For every
 * learned node it fills the outgoing connectors, enables the node's button and its children, and
 * marks the label. OnClick routes a clicked object name to one handler per node, which checks the
 * node's cost through YourSkillPoint.CanMaster, writes a description into skillinfo, stores the
 * node in the static number, and enables masterB only for an unlearned node. MasterClick then
 * applies that node, unlocks its children, charges the points, saves the flag and clears the
 * selection.
 */
using UnityEngine;
using SkillLevelUp;
using UnityEngine.UI;

/// <summary>
/// Node n's button, label, flag, PlayerPrefs key and routed object name all share the index n.
/// Connector indices do not follow node indices: node 4 reaches node 11 through line10, node 14
/// reaches node 22 through line21, and node 19 reaches node 26 through line25. The same
/// parent-to-connector-to-child links appear in both branches of Start and again in MasterClick, so
/// a change to the tree must be made in all three places.
/// </summary>
public class SkillButtonControllerF : SkillGetManagerF
{

    /// <summary>
    /// One Button per tree node, indexed like the node number. Start and MasterClick only ever set
    /// these to interactable = true and never disable them, so a node whose parent is not learned
    /// keeps whatever state it had before Start ran.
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
    /// Confirm button. A node handler enables it only when the node is affordable and still
    /// unlearned. MasterClick always disables it at the end, so every learn needs a fresh node
    /// selection.
    /// </summary>
    public Button masterB;

    /// <summary>
    /// Connector images found by the names Line0F–Line28F. A connector is shown as drawn by setting
    /// its Image.fillAmount to 1, the top of that property's 0–1 range.
    /// </summary>
    GameObject line0;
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
    /// Per-node label objects found as Text0F–Text29F. Their Text is overwritten with the mastered
    /// label once the node is learned, and nothing in this class writes it back.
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
    /// Learned flags, loaded in Start and set to 1 by MasterClick together with the saved key. The
    /// handlers test for 0, while Start unlocks only on exactly 1. A stored value other than 0 or 1
    /// therefore keeps the confirm button off but also unlocks nothing.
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
    /// Shared description and status text. Every handler and every MasterClick block replaces the
    /// whole text, so only the latest message shows.
    /// </summary>
    public GameObject skillinfo;

    /// <summary>
    /// Static, so every instance shares it and it keeps its value across scene loads while the app
    /// runs. Handlers write 0–29 into it, and MasterClick reads it and then sets it to -1. Before
    /// any selection it holds the int default of 0.
    /// </summary>
    static int number;

    /// <summary>
    /// Language code from the LANGUAGE preference. The value "en" switches the fields below and the
    /// per-node descriptions to English. Start's label branch instead compares it against "jp".
    /// </summary>
    private string lg;
    /// <summary>
    /// Message fragments, Japanese by default and replaced in Start when lg is "en". Handlers
    /// concatenate them; in English, for example, kougeki + "↑" + nosp becomes "ATK↑" followed by a
    /// new line and "You need more SP.".
    /// </summary>
    string kougeki = "攻撃ダメージ";
    string AGL = "移動スピード";
    string sheets = "攻撃枚数";
    string fs = "ファイヤースパーク";
    string ba = "ブラッドアーツ";
    string master = "習得済み";
    /// <summary>
    /// Both begin with a line break, so appending either one puts the notice on its own line under
    /// the headline.
    /// </summary>
    string mastered = "\n習得済みです．";
    string nosp = "\nスキルポイントが足りません.";
    /// <summary>
    /// Suffixes placed after a stat label in MasterClick. syouappu follows the single-arrow nodes
    /// 0, 15 and 26, and tyuappu follows the double-arrow nodes 10, 16 and 22.
    /// </summary>
    string syouappu = "が小アップしました！";
    string tyuappu = "が中アップしました！";
    /// <summary>
    /// Level-up headlines. fsup is shown after each FireSpark upgrade node, and baup after each
    /// BloodArts upgrade node.
    /// </summary>
    string fsup = "「ファイヤースパーク」のレベルが上がりました！";
    string baup = "「ブラッドアーツ」のレベルが上がりました！";
    /// <summary>
    /// Tier notices appended after a headline when learning a node opens the next tier. vt follows
    /// nodes 4 and 9, and ms follows nodes 14 and 19.
    /// </summary>
    string vt = "\nVETERANスキルを習得できるようになりました！";
    string ms = "\nMASTERスキルを習得できるようになりました！";

    void Start()
    {
        // Any stored value other than "en" leaves every field above in Japanese.
        lg = PlayerPrefs.GetString("LANGUAGE");
        if (lg == ("en"))
        {
            kougeki = "ATK";
            AGL = "AGL";
            sheets = "Sheets";
            fs = "FireSpark";
            ba = "BloodArts";
            master = "Mastered";
            mastered = "\nMastered.";
            nosp = "\nYou need more SP.";
            syouappu = " has been upgraded!";
            tyuappu = " has been 2 upgraded!";
            fsup = "FireSpark's level upped!";
            baup = "BloodArt's level upped!";
            vt = "\nYou can now master VETERAN skills!";
            ms = "\nYou can now master MASTER skills!";
        }

        // GameObject.Find returns only active objects and gives null for a name it can't find.
        // Every LineNF and TextNF object must therefore exist and be active when Start runs,
        // because later code calls GetComponent on these references directly.
        line0 = GameObject.Find("Line0F");
        line1 = GameObject.Find("Line1F");
        line2 = GameObject.Find("Line2F");
        line3 = GameObject.Find("Line3F");
        line4 = GameObject.Find("Line4F");
        line5 = GameObject.Find("Line5F");
        line6 = GameObject.Find("Line6F");
        line7 = GameObject.Find("Line7F");
        line8 = GameObject.Find("Line8F");
        line9 = GameObject.Find("Line9F");
        line10 = GameObject.Find("Line10F");
        line11 = GameObject.Find("Line11F");
        line12 = GameObject.Find("Line12F");
        line13 = GameObject.Find("Line13F");
        line14 = GameObject.Find("Line14F");
        line15 = GameObject.Find("Line15F");
        line16 = GameObject.Find("Line16F");
        line17 = GameObject.Find("Line17F");
        line18 = GameObject.Find("Line18F");
        line19 = GameObject.Find("Line19F");
        line20 = GameObject.Find("Line20F");
        line21 = GameObject.Find("Line21F");
        line22 = GameObject.Find("Line22F");
        line23 = GameObject.Find("Line23F");
        line24 = GameObject.Find("Line24F");
        line25 = GameObject.Find("Line25F");
        line26 = GameObject.Find("Line26F");
        line27 = GameObject.Find("Line27F");
        line28 = GameObject.Find("Line28F");

        // The default of 0 covers keys that were never written, so a fresh save starts with every
        // node unlearned. These key strings must match the ones MasterClick writes, character for
        // character.
        skill0ok = PlayerPrefs.GetInt("SKILL0F", 0);
        skill1ok = PlayerPrefs.GetInt("SKILL1F", 0);
        skill2ok = PlayerPrefs.GetInt("SKILL2F", 0);
        skill3ok = PlayerPrefs.GetInt("SKILL3F", 0);
        skill4ok = PlayerPrefs.GetInt("SKILL4F", 0);
        skill5ok = PlayerPrefs.GetInt("SKILL5F", 0);
        skill6ok = PlayerPrefs.GetInt("SKILL6F", 0);
        skill7ok = PlayerPrefs.GetInt("SKILL7F", 0);
        skill8ok = PlayerPrefs.GetInt("SKILL8F", 0);
        skill9ok = PlayerPrefs.GetInt("SKILL9F", 0);
        skill10ok = PlayerPrefs.GetInt("SKILL10F", 0);
        skill11ok = PlayerPrefs.GetInt("SKILL11F", 0);
        skill12ok = PlayerPrefs.GetInt("SKILL12F", 0);
        skill13ok = PlayerPrefs.GetInt("SKILL13F", 0);
        skill14ok = PlayerPrefs.GetInt("SKILL14F", 0);
        skill15ok = PlayerPrefs.GetInt("SKILL15F", 0);
        skill16ok = PlayerPrefs.GetInt("SKILL16F", 0);
        skill17ok = PlayerPrefs.GetInt("SKILL17F", 0);
        skill18ok = PlayerPrefs.GetInt("SKILL18F", 0);
        skill19ok = PlayerPrefs.GetInt("SKILL19F", 0);
        skill20ok = PlayerPrefs.GetInt("SKILL20F", 0);
        skill21ok = PlayerPrefs.GetInt("SKILL21F", 0);
        skill22ok = PlayerPrefs.GetInt("SKILL22F", 0);
        skill23ok = PlayerPrefs.GetInt("SKILL23F", 0);
        skill24ok = PlayerPrefs.GetInt("SKILL24F", 0);
        skill25ok = PlayerPrefs.GetInt("SKILL25F", 0);
        skill26ok = PlayerPrefs.GetInt("SKILL26F", 0);
        skill27ok = PlayerPrefs.GetInt("SKILL27F", 0);
        skill28ok = PlayerPrefs.GetInt("SKILL28F", 0);
        skill29ok = PlayerPrefs.GetInt("SKILL29F", 0);

        // The labels are looked up after the flags are loaded and before the replay below, which
        // writes into them. Start must finish before any handler runs, since the handlers and
        // MasterClick use these references and the loaded flags.
        sp0 = GameObject.Find("Text0F");
        sp1 = GameObject.Find("Text1F");
        sp2 = GameObject.Find("Text2F");
        sp3 = GameObject.Find("Text3F");
        sp4 = GameObject.Find("Text4F");
        sp5 = GameObject.Find("Text5F");
        sp6 = GameObject.Find("Text6F");
        sp7 = GameObject.Find("Text7F");
        sp8 = GameObject.Find("Text8F");
        sp9 = GameObject.Find("Text9F");
        sp10 = GameObject.Find("Text10F");
        sp11 = GameObject.Find("Text11F");
        sp12 = GameObject.Find("Text12F");
        sp13 = GameObject.Find("Text13F");
        sp14 = GameObject.Find("Text14F");
        sp15 = GameObject.Find("Text15F");
        sp16 = GameObject.Find("Text16F");
        sp17 = GameObject.Find("Text17F");
        sp18 = GameObject.Find("Text18F");
        sp19 = GameObject.Find("Text19F");
        sp20 = GameObject.Find("Text20F");
        sp21 = GameObject.Find("Text21F");
        sp22 = GameObject.Find("Text22F");
        sp23 = GameObject.Find("Text23F");
        sp24 = GameObject.Find("Text24F");
        sp25 = GameObject.Find("Text25F");
        sp26 = GameObject.Find("Text26F");
        sp27 = GameObject.Find("Text27F");
        sp28 = GameObject.Find("Text28F");
        sp29 = GameObject.Find("Text29F");

        // Replays the saved tree. This branch writes the localized master string, and the else
        // branch, taken for "en" and for any other value, writes the literal "Mastered". Each
        // node's block is independent: it enables the node's own button, fills the connectors to
        // its children and enables them, whether or not the parent's flag is set.
        if (lg == "jp")
        {
            // Node 0 is the root with two children: line0 leads to node 1 and line4 leads to node
            // 5.
            if (skill0ok == 1)
            {
                line0.GetComponent<Image>().fillAmount = 1;
                line4.GetComponent<Image>().fillAmount = 1;
                skill0.interactable = true;
                skill1.interactable = true;
                skill5.interactable = true;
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
            // This block opens node 11 through line10. skill4 itself is enabled here only through
            // node 3's block.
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
            // Node 6 has two children: line6 leads to node 7 and line7 leads to node 8.
            if (skill6ok == 1)
            {
                line6.GetComponent<Image>().fillAmount = 1;
                line7.GetComponent<Image>().fillAmount = 1;
                skill6.interactable = true;
                skill7.interactable = true;
                skill8.interactable = true;
                sp6.GetComponent<Text>().text = master;
            }
            // Nodes 7, 16, 25 and 29 are leaves, so their blocks touch only their own button and
            // label.
            if (skill7ok == 1)
            {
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
            // Node 10 opens node 17 through line16; node 11 opens node 15 through line14.
            if (skill10ok == 1)
            {
                line16.GetComponent<Image>().fillAmount = 1;
                skill10.interactable = true;
                skill17.interactable = true;
                sp10.GetComponent<Text>().text = master;
            }
            if (skill11ok == 1)
            {
                // Node 11 is the only node besides 0 and 6 with two outgoing connectors: line11
                // leads to node 12 and line14 to node 15.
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
                // Node 14 opens node 22, the first node MasterClick announces with the ms notice.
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
                // Node 19 opens node 26 through line25, the second way into the MASTER tier.
                line25.GetComponent<Image>().fillAmount = 1;
                skill19.interactable = true;
                skill26.interactable = true;
                sp19.GetComponent<Text>().text = master;
            }
            if (skill20ok == 1)
            {
                line20.GetComponent<Image>().fillAmount = 1;
                skill21.interactable = true;
                skill20.interactable = true;
                skill21.interactable = true;
                sp20.GetComponent<Text>().text = master;
            }
            if (skill21ok == 1)
            {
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
            // Written after all node blocks, so this prompt is what skillinfo shows when the
            // screen opens.
            skillinfo.GetComponent<Text>().text = "習得するスキルを選択してください．";
        }
        else
        {
            // Same replay as the "jp" branch, except the label is the literal "Mastered" rather
            // than the master field.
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
                skill10.interactable = true;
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
            // English prompt used for every language value other than "jp".
            skillinfo.GetComponent<Text>().text = "Choose skill you want to master.";
        }
    }

    /// <summary>
    /// Matches by exact, case-sensitive, ordinal string comparison. Names skill0F–skill29F go to
    /// the matching node handler and masterF goes to MasterClick. Any other name reaches the final
    /// else and throws, so every name passed here must be one of these 31.
    /// </summary>
    protected override void OnClick(string objectName)
    {
        if ("skill0F".Equals(objectName))
        {
            Skill0Click();
        }
        else if ("skill1F".Equals(objectName))
        {
            Skill1Click();
        }
        else if ("skill2F".Equals(objectName))
        {
            Skill2Click();
        }
        else if ("skill3F".Equals(objectName))
        {
            Skill3Click();
        }
        else if ("skill4F".Equals(objectName))
        {
            Skill4Click();
        }
        else if ("skill5F".Equals(objectName))
        {
            Skill5Click();
        }
        else if ("skill6F".Equals(objectName))
        {
            Skill6Click();
        }
        else if ("skill7F".Equals(objectName))
        {
            Skill7Click();
        }
        else if ("skill8F".Equals(objectName))
        {
            Skill8Click();
        }
        else if ("skill9F".Equals(objectName))
        {
            Skill9Click();
        }
        else if ("skill10F".Equals(objectName))
        {
            Skill10Click();
        }
        else if ("skill11F".Equals(objectName))
        {
            Skill11Click();
        }
        else if ("skill12F".Equals(objectName))
        {
            Skill12Click();
        }
        else if ("skill13F".Equals(objectName))
        {
            Skill13Click();
        }
        else if ("skill14F".Equals(objectName))
        {
            Skill14Click();
        }
        else if ("skill15F".Equals(objectName))
        {
            Skill15Click();
        }
        else if ("skill16F".Equals(objectName))
        {
            Skill16Click();
        }
        else if ("skill17F".Equals(objectName))
        {
            Skill17Click();
        }
        else if ("skill18F".Equals(objectName))
        {
            Skill18Click();
        }
        else if ("skill19F".Equals(objectName))
        {
            Skill19Click();
        }
        else if ("skill20F".Equals(objectName))
        {
            Skill20Click();
        }
        else if ("skill21F".Equals(objectName))
        {
            Skill21Click();
        }
        else if ("skill22F".Equals(objectName))
        {
            Skill22Click();
        }
        else if ("skill23F".Equals(objectName))
        {
            Skill23Click();
        }
        else if ("skill24F".Equals(objectName))
        {
            Skill24Click();
        }
        else if ("skill25F".Equals(objectName))
        {
            Skill25Click();
        }
        else if ("skill26F".Equals(objectName))
        {
            Skill26Click();
        }
        else if ("skill27F".Equals(objectName))
        {
            Skill27Click();
        }
        else if ("skill28F".Equals(objectName))
        {
            Skill28Click();
        }
        else if ("skill29F".Equals(objectName))
        {
            Skill29Click();
        }
        else if ("masterF".Equals(objectName))
        {
            MasterClick();
        }
        else
        {
            throw new System.Exception("Not implemented!!");
        }
    }

    /// <summary>
    /// Every node handler has this shape. When CanMaster(cost) is true, the handler writes the
    /// description, sets number to the node, and enables masterB only if the node's flag is 0. When
    /// it is false, only the not-enough-SP text is written, and number and masterB keep their
    /// earlier values. Node 0 costs 1.
    /// </summary>
    void Skill0Click()
    {
        // The amount checked here equals the SkillPointChange amount in MasterClick's node-0
        // block. This holds for every node that has a MasterClick block, so changing a price means
        // editing both places.
        if (YourSkillPoint.CanMaster(1))
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑";

            //どのスキルを習得するか保存
            number = 0;

            if (skill0ok == 0)
            {
                masterB.interactable = true;
            }
            //すでに習得済みであれば
            else
            {
                //さらに習得できないようボタンを押させない
                masterB.interactable = false;
                // Rewrites the whole text with the mastered notice appended, replacing the
                // headline written just above.
                skillinfo.GetComponent<Text>().text = kougeki + "↑" + mastered;
            }
        }
        else
        {
            // In English this yields "ATK↑" with "You need more SP." on the next line.
            skillinfo.GetComponent<Text>().text = kougeki + "↑" + nosp;
        }
    }

    //ファイヤースパーク習得
    void Skill1Click()
    {
        // Cost 2. The Japanese text is written first and then replaced only when lg is "en", so
        // any other value shows Japanese here, unlike Start's labels.
        if (YourSkillPoint.CanMaster(2))
        {
            skillinfo.GetComponent<Text>().text = "ファイヤースパーク習得　\n攻撃がヒットしたとき周りに火の粉をまき散らすようになる．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master FireSpark.　\n Scatter spark when attack hits enemy.";
            }
            // number is set even when the node is already learned. Only masterB being disabled
            // keeps MasterClick from applying that node again.
            number = 1;
            if (skill1ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "ファイヤースパーク習得\n攻撃がヒットしたとき周りに火の粉をまき散らすようになる．習得済みです．";
                if (lg == ("en"))
                {
                    skillinfo.GetComponent<Text>().text = "Master FireSpark.　\n Scatter spark when attack hits enemy." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "ファイヤースパーク習得\n攻撃がヒットしたとき周りに火の粉をまき散らすようになる．スキルポイントが足りません．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master FireSpark.　\n Scatter spark when attack hits enemy." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 3. Trace: if CanMaster(3) is true and skill2ok is 0, skillinfo shows "FireSpark↑" in
    /// English, number becomes 2 and masterB is enabled. If skill2ok is 1, masterB is disabled and
    /// "\nMastered." is appended.
    /// </summary>
    void Skill2Click()
    {
        if (YourSkillPoint.CanMaster(3))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 2;
            if (skill2ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 4, the third FireSpark upgrade. It reaches this node only after node 2 enables skill3.
    /// </summary>
    void Skill3Click()
    {
        if (YourSkillPoint.CanMaster(4))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 3;
            if (skill3ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 5. Learning this node opens node 11 and the VETERAN notice.
    /// </summary>
    void Skill4Click()
    {
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 4;
            if (skill4ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    //血の結晶習得
    void Skill5Click()
    {
        // Cost 2, the root of the BloodArts branch, opened by node 0 through line4.
        if (YourSkillPoint.CanMaster(2))
        {
            skillinfo.GetComponent<Text>().text = "ブラッドアーツ習得\n攻撃時周囲に血の結晶をばらまくようになるが，\n代償としてライフが少し減るようになる．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master BloodArts.\nFly blood crystals in 8 directions, \nbut as a price, you lose life a little.";
            }

            number = 5;

            if (skill5ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "ブラッドアーツ習得\n攻撃時周囲に血の結晶をばらまくようになるが，\n代償としてライフが少し減るようになる．習得済みです．";
                if (lg == ("en"))
                {
                    skillinfo.GetComponent<Text>().text = "Master BloodArts.\nFly blood crystals in 8 directions, \nbut as a price, you lose life a little." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "ブラッドアーツ習得\n攻撃時周囲に血の結晶をばらまくようになるが，\n代償としてライフが少し減るようになる．スキルポイントが足りません．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master BloodArts.\nFly blood crystals in 8 directions, \nbut as a price, you lose life a little." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 3. Learning this node opens two children, nodes 7 and 8.
    /// </summary>
    void Skill6Click()
    {
        if (YourSkillPoint.CanMaster(3))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 6;
            if (skill6ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }

    //自動でＨＰが回復するスキル
    void Skill7Click()
    {
        // Cost 5, a leaf node. It is one of only two nodes, along with 26, whose MasterClick block
        // uses the GAIN key.
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = "自動ＨＰ回復習得\n時間とともに少しずつＨＰが回復するようになります．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master Automatic HP recovery.\nHP will gradually recover.";
            }
            number = 7;
            if (skill7ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "自動ＨＰ回復習得\n時間とともに少しずつＨＰが回復するようになります．\n習得済みです．";
                if (lg == ("en"))
                {
                    skillinfo.GetComponent<Text>().text = "Master Automatic HP recovery.\nHP will gradually recover." + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "自動ＨＰ回復習得\n時間とともに少しずつＨＰが回復するようになります．\nスキルポイントが足りません．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Master Automatic HP recovery.\nHP will gradually recover." + nosp;
            }
        }
    }

    /// <summary>
    /// Cost 5, a BloodArts upgrade on the path toward node 9.
    /// </summary>
    void Skill8Click()
    {
        if (YourSkillPoint.CanMaster(5))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 8;
            if (skill8ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 8. Learning this node appends the VETERAN notice and opens node 10.
    /// </summary>
    void Skill9Click()
    {
        if (YourSkillPoint.CanMaster(8))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 9;
            if (skill9ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }

    //ＨＰ中アップ
    void Skill10Click()
    {
        // Cost 15. This is the only node that raises PLAYER_HP, and its double arrow matches the
        // tyuappu suffix used on learning it.
        if (YourSkillPoint.CanMaster(15))
        {
            skillinfo.GetComponent<Text>().text = "HP↑↑";
            number = 10;
            if (skill10ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "HP↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "HP↑↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 18, the first VETERAN FireSpark node. It is reached from node 4 and opens nodes 12 and
    /// 15.
    /// </summary>
    void Skill11Click()
    {
        if (YourSkillPoint.CanMaster(18))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 11;
            if (skill11ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20, following node 11 on the FireSpark line.
    /// </summary>
    void Skill12Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 12;
            if (skill12ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20, the same price as node 12.
    /// </summary>
    void Skill13Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 13;
            if (skill13ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 25. Learning this node opens node 22 and shows the MASTER notice.
    /// </summary>
    void Skill14Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 14;
            if (skill14ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 18, the single-arrow attack node that branches off node 11 through line14.
    /// </summary>
    void Skill15Click()
    {
        if (YourSkillPoint.CanMaster(18))
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑";

            //どのスキルを習得するか保存
            number = 15;

            if (skill15ok == 0)
            {
                masterB.interactable = true;
            }
            //すでに習得済みであれば
            else
            {
                //さらに習得できないようボタンを押させない
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = kougeki + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑" + nosp;
        }
    }

    //攻撃力中アップ
    void Skill16Click()
    {
        // Cost 20, a leaf node. Its double arrow matches MasterClick adding 5 to MAGIC_DAMAGE
        // rather than 1.
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑↑";
            number = 16;
            if (skill16ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = kougeki + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 18, the first BloodArts node past node 10, reached through line16.
    /// </summary>
    void Skill17Click()
    {
        if (YourSkillPoint.CanMaster(18))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 17;
            if (skill17ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20, leading to node 19.
    /// </summary>
    void Skill18Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 18;
            if (skill18ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 25. Besides the usual steps, it logs the current flag to the console before deciding on
    /// masterB.
    /// </summary>
    void Skill19Click()
    {
        if (YourSkillPoint.CanMaster(25))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 19;
            Debug.Log(skill19ok);
            if (skill19ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 19, a double-arrow movement-speed node using the AGL label.
    /// </summary>
    void Skill20Click()
    {
        if (YourSkillPoint.CanMaster(19))
        {
            skillinfo.GetComponent<Text>().text = AGL + "↑↑";
            number = 20;
            if (skill20ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = AGL + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = AGL + "↑↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 20, using the Sheets label.
    /// </summary>
    void Skill21Click()
    {
        if (YourSkillPoint.CanMaster(20))
        {
            skillinfo.GetComponent<Text>().text = sheets + "↑";
            number = 21;
            if (skill21ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = sheets + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = sheets + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 31, the double-arrow attack node opened by node 14.
    /// </summary>
    void Skill22Click()
    {
        if (YourSkillPoint.CanMaster(31))
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑↑";

            //どのスキルを習得するか保存
            number = 22;

            if (skill22ok == 0)
            {
                masterB.interactable = true;
            }
            //すでに習得済みであれば
            else
            {
                //さらに習得できないようボタンを押させない
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = kougeki + "↑↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = kougeki + "↑↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 32, on the MASTER FireSpark line after node 22.
    /// </summary>
    void Skill23Click()
    {
        if (YourSkillPoint.CanMaster(32))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 23;
            if (skill23ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 33.
    /// </summary>
    void Skill24Click()
    {
        if (YourSkillPoint.CanMaster(33))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 24;
            if (skill24ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 35, a leaf at the end of the FireSpark line.
    /// </summary>
    void Skill25Click()
    {
        if (YourSkillPoint.CanMaster(35))
        {
            skillinfo.GetComponent<Text>().text = fs + "↑";
            number = 25;
            if (skill25ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = fs + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = fs + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 31, the HP recovery upgrade opened by node 19. Like node 7, it writes Japanese first
    /// and switches to English only for "en".
    /// </summary>
    void Skill26Click()
    {
        if (YourSkillPoint.CanMaster(31))
        {
            skillinfo.GetComponent<Text>().text = "自動HP回復↑";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Automatic HP recovery↑";
            }
            number = 26;
            if (skill26ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = "自動HP回復↑\n習得済みです．";
                if (lg == ("en"))
                {
                    skillinfo.GetComponent<Text>().text = "Automatic HP recovery↑" + mastered;
                }
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = "自動HP回復↑\nスキルポイントが足りません．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "Automatic HP recovery↑" + nosp;
            }
        }
    }

    //ブラッドアーツ
    void Skill27Click()
    {
        // Cost 32, following node 26 on the MASTER BloodArts line.
        if (YourSkillPoint.CanMaster(32))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 27;
            if (skill27ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }

    /// <summary>
    /// Cost 33.
    /// </summary>
    void Skill28Click()
    {
        if (YourSkillPoint.CanMaster(33))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 28;
            if (skill28ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }


    /// <summary>
    /// Cost 35, a leaf at the end of the BloodArts line.
    /// </summary>
    void Skill29Click()
    {
        if (YourSkillPoint.CanMaster(35))
        {
            skillinfo.GetComponent<Text>().text = ba + "↑";
            number = 29;
            if (skill29ok == 0)
            {
                masterB.interactable = true;
            }
            else
            {
                masterB.interactable = false;
                skillinfo.GetComponent<Text>().text = ba + "↑" + mastered;
            }
        }
        else
        {
            skillinfo.GetComponent<Text>().text = ba + "↑" + nosp;
        }
    }

    /// <summary>
    /// Applies the selected node. The blocks are separate ifs, but only the one equal to number
    /// runs. A block calls Class1.SkillUp with a stat key and an amount, marks the label, fills the
    /// connectors and enables the children. It then writes a result message, sets the flag in
    /// memory, calls SkillPointChange with the handler's cost, and writes and saves SKILLnF.
    /// Nothing here re-runs CanMaster or reads the flag, so masterB's state is the only gate.
    /// </summary>
    void MasterClick()
    {
        // Trace for node 0: MAGIC_DAMAGE gets +1, line0 and line4 are filled, nodes 1 and 5 are
        // enabled, and "ATK has been upgraded!" is shown in English. Then 1 point is charged and
        // SKILL0F is saved as 1.
        if (number == 0)
        {
            Class1.SkillUp("MAGIC_DAMAGE", 1);
            sp0.GetComponent<Text>().text = master;

            line0.GetComponent<Image>().fillAmount = 1;
            skill1.interactable = true;
            line4.GetComponent<Image>().fillAmount = 1;
            skill5.interactable = true;
            skillinfo.GetComponent<Text>().text = kougeki + syouappu;
            Debug.Log("スキル０を習得した");

            // Setting the flag in memory means a later click on this node in the same session
            // shows the mastered text and keeps masterB off, without rereading PlayerPrefs.
            skill0ok = 1;

            YourSkillPoint.SkillPointChange(1);
            PlayerPrefs.SetInt("SKILL0F", 1);
            // Save writes the preferences to disk at once instead of waiting for the application
            // to quit.
            PlayerPrefs.Save();
        }
        if (number == 1)
        {
            // EMBERS is the key for every FireSpark node (1–4, 11–14 and 23–25), each passing an
            // amount of 1.
            Class1.SkillUp("EMBERS", 1);
            //取得したことを示す
            sp1.GetComponent<Text>().text = master;

            line1.GetComponent<Image>().fillAmount = 1;
            skill2.interactable = true;
            skillinfo.GetComponent<Text>().text = "スキル「ファイヤースパーク」を取得しました！";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "You mastered FireSpark !";
            }
            Debug.Log("スキル1を習得した");

            skill1ok = 1;

            YourSkillPoint.SkillPointChange(2);
            PlayerPrefs.SetInt("SKILL1F", 1);
            PlayerPrefs.Save();
        }
        if (number == 2)
        {
            Class1.SkillUp("EMBERS", 1);
            sp2.GetComponent<Text>().text = master;

            line2.GetComponent<Image>().fillAmount = 1;
            skill3.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル2を習得した");

            skill2ok = 1;

            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL2F", 1);
            PlayerPrefs.Save();
        }
        if (number == 3)
        {
            Class1.SkillUp("EMBERS", 1);
            sp3.GetComponent<Text>().text = master;

            line3.GetComponent<Image>().fillAmount = 1;
            skill4.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル3を習得した");

            skill3ok = 1;

            YourSkillPoint.SkillPointChange(4);
            PlayerPrefs.SetInt("SKILL3F", 1);
            PlayerPrefs.Save();
        }
        if (number == 4)
        {
            Class1.SkillUp("EMBERS", 1);
            sp4.GetComponent<Text>().text = master;

            line10.GetComponent<Image>().fillAmount = 1;
            skill11.interactable = true;
            // Node 4 opens node 11, so the headline is followed by the VETERAN notice on its own
            // line.
            skillinfo.GetComponent<Text>().text = fs + vt;
            Debug.Log("スキル4を習得した");

            skill4ok = 1;

            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL4F", 1);
            PlayerPrefs.Save();
        }
        if (number == 5)
        {
            // Every BloodArts node (5, 6, 8, 9, 17, 18, 19, 27, 28 and 29) makes these same two
            // calls: EXPLODE with 1 and BLOOD with 0.1f.
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);

            sp5.GetComponent<Text>().text = master;
            line5.GetComponent<Image>().fillAmount = 1;
            skill6.interactable = true;
            skillinfo.GetComponent<Text>().text = "スキル「ブラッドアーツ」を取得しました！";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "You mastered BloodArts !";
            }
            Debug.Log("スキル5を習得した");
            skill5ok = 1;

            // Charges 2, the same cost Skill5Click checked.
            YourSkillPoint.SkillPointChange(2);
            PlayerPrefs.SetInt("SKILL5F", 1);
            PlayerPrefs.Save();
        }
        if (number == 6)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp6.GetComponent<Text>().text = master;

            // Node 6 fills both of its connectors, line6 and line7, and enables both children,
            // nodes 7 and 8.
            line6.GetComponent<Image>().fillAmount = 1;
            skill7.interactable = true;
            line7.GetComponent<Image>().fillAmount = 1;
            skill8.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル6を習得した");

            skill6ok = 1;

            YourSkillPoint.SkillPointChange(3);
            PlayerPrefs.SetInt("SKILL6F", 1);
            PlayerPrefs.Save();
        }
        if (number == 7)
        {
            // Node 7 is a leaf, so this block fills no connector and enables no button.
            Class1.SkillUp("GAIN", 1);
            sp7.GetComponent<Text>().text = master;
            skillinfo.GetComponent<Text>().text = "スキル「自動HP回復」を習得しました．";
            if (lg == ("en"))
            {
                skillinfo.GetComponent<Text>().text = "You mastered Automatic HP recovery.";
            }
            Debug.Log("スキル7を習得した");

            skill7ok = 1;

            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL7F", 1);
            PlayerPrefs.Save();
        }
        if (number == 8)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp8.GetComponent<Text>().text = master;

            line8.GetComponent<Image>().fillAmount = 1;
            skill9.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル8を習得した");

            skill8ok = 1;

            YourSkillPoint.SkillPointChange(5);
            PlayerPrefs.SetInt("SKILL8F", 1);
            PlayerPrefs.Save();
        }
        if (number == 9)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp9.GetComponent<Text>().text = master;

            line9.GetComponent<Image>().fillAmount = 1;
            skill10.interactable = true;
            // Node 9 opens node 10, so the BloodArts headline is followed by the VETERAN notice.
            skillinfo.GetComponent<Text>().text = baup + vt;
            Debug.Log("スキル9を習得した");

            skill9ok = 1;

            YourSkillPoint.SkillPointChange(8);
            PlayerPrefs.SetInt("SKILL9F", 1);
            PlayerPrefs.Save();
        }
        if (number == 10)
        {
            // An amount of 5 for PLAYER_HP. Its message pairs the literal "HP" with the tyuappu
            // suffix.
            Class1.SkillUp("PLAYER_HP", 5);
            sp10.GetComponent<Text>().text = master;

            line16.GetComponent<Image>().fillAmount = 1;
            skill17.interactable = true;

            skillinfo.GetComponent<Text>().text = "HP" + tyuappu;
            Debug.Log("スキル０を習得した");

            skill10ok = 1;

            YourSkillPoint.SkillPointChange(15);
            PlayerPrefs.SetInt("SKILL10F", 1);
            PlayerPrefs.Save();
        }
        if (number == 11)
        {
            Class1.SkillUp("EMBERS", 1);
            sp11.GetComponent<Text>().text = master;

            // Node 11 fills two connectors: line11 enables node 12 and line14 enables node 15.
            line11.GetComponent<Image>().fillAmount = 1;
            skill12.interactable = true;

            line14.GetComponent<Image>().fillAmount = 1;
            skill15.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル1を習得した");

            skill11ok = 1;

            YourSkillPoint.SkillPointChange(18);
            PlayerPrefs.SetInt("SKILL11F", 1);
            PlayerPrefs.Save();
        }
        if (number == 12)
         {
            Class1.SkillUp("EMBERS", 1);
            sp12.GetComponent<Text>().text = master;

            line12.GetComponent<Image>().fillAmount = 1;
            skill13.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル2を習得した");

            skill12ok = 1;

            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL12F", 1);
            PlayerPrefs.Save();
        }
        if (number == 13)
        {
            Class1.SkillUp("EMBERS", 1);
            sp13.GetComponent<Text>().text = master;

            line13.GetComponent<Image>().fillAmount = 1;
            skill14.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル13を習得した");

            skill13ok = 1;

            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL13F", 1);
            PlayerPrefs.Save();
        }
        if (number == 14)
        {
            Class1.SkillUp("EMBERS", 1);
            sp14.GetComponent<Text>().text = master;

            line21.GetComponent<Image>().fillAmount = 1;
            skill22.interactable = true;
            // Node 14 opens node 22, so the FireSpark headline is followed by the MASTER notice.
            skillinfo.GetComponent<Text>().text = fsup + ms;
            Debug.Log("スキル14を習得した");

            skill14ok = 1;

            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL14F", 1);
            PlayerPrefs.Save();
        }
        if (number == 15)
        {
            // MAGIC_DAMAGE gets 1 at nodes 0 and 15 and 5 at nodes 16 and 22, matching the single
            // and double arrows in their handlers.
            Class1.SkillUp("MAGIC_DAMAGE", 1);
            sp15.GetComponent<Text>().text = master;

            line15.GetComponent<Image>().fillAmount = 1;
            skill16.interactable = true;
            skillinfo.GetComponent<Text>().text = kougeki + syouappu;
            Debug.Log("スキル15を習得した");

            skill15ok = 1;

            YourSkillPoint.SkillPointChange(18);
            PlayerPrefs.SetInt("SKILL15F", 1);
            PlayerPrefs.Save();
        }
        if (number == 16)
        {
            Class1.SkillUp("MAGIC_DAMAGE", 5);
            sp16.GetComponent<Text>().text = master;

            skillinfo.GetComponent<Text>().text = kougeki + tyuappu;
            Debug.Log("スキル16を習得した");

            skill16ok = 1;

            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL16F", 1);
            PlayerPrefs.Save();
        }
        if (number == 17)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);

            sp17.GetComponent<Text>().text = master;
            line17.GetComponent<Image>().fillAmount = 1;
            skill18.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル17を習得した");
            skill17ok = 1;

            YourSkillPoint.SkillPointChange(18);
            PlayerPrefs.SetInt("SKILL17F", 1);
            PlayerPrefs.Save();
        }
        if (number == 18)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp18.GetComponent<Text>().text = master;

            line18.GetComponent<Image>().fillAmount = 1;
            skill19.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル18を習得した");

            skill18ok = 1;

            YourSkillPoint.SkillPointChange(20);
            PlayerPrefs.SetInt("SKILL18F", 1);
            PlayerPrefs.Save();
        }
        if (number == 19)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);

            sp19.GetComponent<Text>().text = master;
            line25.GetComponent<Image>().fillAmount = 1;
            skill26.interactable = true;
            // Node 19 opens node 26, so the MASTER notice is appended here as well.
            skillinfo.GetComponent<Text>().text = baup + ms;
            Debug.Log("スキル19を習得した");
            skill19ok = 1;

            YourSkillPoint.SkillPointChange(25);
            PlayerPrefs.SetInt("SKILL19F", 1);
            PlayerPrefs.Save();
        }
        if (number == 20)
        {

        }
        if (number == 21)
        {

        }
        if (number == 22)
        {
            // Second node with the larger MAGIC_DAMAGE amount of 5. It opens node 23 through
            // line22 and charges 31.
            Class1.SkillUp("MAGIC_DAMAGE", 5);
            sp22.GetComponent<Text>().text = master;

            line22.GetComponent<Image>().fillAmount = 1;
            skill23.interactable = true;
            skillinfo.GetComponent<Text>().text = kougeki + tyuappu;
            Debug.Log("スキル22を習得した");

            skill22ok = 1;

            YourSkillPoint.SkillPointChange(31);
            PlayerPrefs.SetInt("SKILL22F", 1);
            PlayerPrefs.Save();
        }
        if (number == 23)
        {
            Class1.SkillUp("EMBERS", 1);
            sp23.GetComponent<Text>().text = master;

            line23.GetComponent<Image>().fillAmount = 1;
            skill24.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル23を習得した");

            skill23ok = 1;

            YourSkillPoint.SkillPointChange(32);
            PlayerPrefs.SetInt("SKILL23F", 1);
            PlayerPrefs.Save();
        }
        if (number == 24)
        {
            Class1.SkillUp("EMBERS", 1);
            sp24.GetComponent<Text>().text = master;

            line24.GetComponent<Image>().fillAmount = 1;
            skill25.interactable = true;
            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル24を習得した");

            skill24ok = 1;

            YourSkillPoint.SkillPointChange(33);
            PlayerPrefs.SetInt("SKILL24F", 1);
            PlayerPrefs.Save();
        }
        if (number == 25)
        {
            Class1.SkillUp("EMBERS", 1);
            sp25.GetComponent<Text>().text = master;

            skillinfo.GetComponent<Text>().text = fsup;
            Debug.Log("スキル25を習得した");

            skill25ok = 1;

            YourSkillPoint.SkillPointChange(35);
            PlayerPrefs.SetInt("SKILL25F", 1);
            PlayerPrefs.Save();
        }
        if (number == 26)
        {
            // Second GAIN node after node 7. It opens node 27 through line26.
            Class1.SkillUp("GAIN", 1);
            sp26.GetComponent<Text>().text = master;

            line26.GetComponent<Image>().fillAmount = 1;
            skill27.interactable = true;
            skillinfo.GetComponent<Text>().text = "Automatic HP recovery." + syouappu;
            Debug.Log("スキル26を習得した");

            skill26ok = 1;

            YourSkillPoint.SkillPointChange(31);
            PlayerPrefs.SetInt("SKILL26F", 1);
            PlayerPrefs.Save();
        }
        if (number == 27)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp27.GetComponent<Text>().text = master;

            line27.GetComponent<Image>().fillAmount = 1;
            skill28.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル7を習得した");

            skill27ok = 1;

            YourSkillPoint.SkillPointChange(32);
            PlayerPrefs.SetInt("SKILL27F", 1);
            PlayerPrefs.Save();
        }
        if (number == 28)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp28.GetComponent<Text>().text = master;

            line28.GetComponent<Image>().fillAmount = 1;
            skill29.interactable = true;
            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル28を習得した");

            skill28ok = 1;

            YourSkillPoint.SkillPointChange(33);
            PlayerPrefs.SetInt("SKILL28F", 1);
            PlayerPrefs.Save();
        }
        // End of the BloodArts MASTER line. A leaf, so only the label, message, flag, charge and
        // save change.
        if (number == 29)
        {
            Class1.SkillUp("EXPLODE", 1);
            Class1.SkillUp("BLOOD", 0.1f);
            sp29.GetComponent<Text>().text = master;

            skillinfo.GetComponent<Text>().text = baup;
            Debug.Log("スキル29を習得した");

            skill29ok = 1;

            YourSkillPoint.SkillPointChange(35);
            PlayerPrefs.SetInt("SKILL29F", 1);
            PlayerPrefs.Save();
        }
        // Runs after whichever block matched. -1 matches no block, so pressing the confirm button
        // again before a new selection changes nothing but this reset. Disabling masterB also
        // forces the player to pick a node again.
        number = -1;
        masterB.interactable = false;
        Debug.Log("習得");
    }
}
