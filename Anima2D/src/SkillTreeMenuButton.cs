/*
 * Drives a skill-tree menu by moving objects on and off screen. Awake reads the saved magic
 * attribute and language from PlayerPrefs, and Start writes the attribute straight back. Each
 * Show…Tree handler plays the click sound and lifts one tree to y 0.5 while parking the other
 * three at y 10. It also puts the matching master button at y -4.5 and the rest at y -10, and sets
 * a Japanese or English title. EndTreeScene saves skill points through YourSkillPoint and then
 * loads the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SkillTreeMenuButton : MonoBehaviour
{
    /// <summary>
    /// The status panel is shown by moving it to the origin and hidden by moving it to y 100.
    /// </summary>
    public GameObject StatusPanel;
    public GameObject StatusTree;
    public GameObject FireTree;
    public GameObject IceTree;
    public GameObject ThunderTree;
    public GameObject treetitle;

    /// <summary>
    /// There is one master button per tree; the visible one sits at y -4.5 and the others at y -10,
    /// all at x 5.6 and z 90.
    /// </summary>
    public Button master;
    public Button masterF;
    public Button masterI;
    public Button masterT;

    string attribute;
    /// <summary>
    /// Only the value "jp" selects Japanese titles; any other value gives English.
    /// </summary>
    string lg;

    void Awake()
    {
        // These are read in Awake, so both values are loaded before Start runs.
        attribute = PlayerPrefs.GetString("MAGIC_ATTRIBUTE");
        lg = PlayerPrefs.GetString("LANGUAGE");
    }

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(attribute);
        // This writes back the attribute read in Awake, so a missing key is then stored with
        // whatever default GetString returned.
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", attribute);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowStatus(){
        // Every handler first plays the AudioSource on this GameObject, so one must be attached.
        GetComponent<AudioSource>().Play();
        StatusPanel.transform.position = new Vector3(0,0,0);
    }

    public void EndShowStatus(){
        GetComponent<AudioSource>().Play();
        StatusPanel.transform.position = new Vector3(0,100,0);
    }

    public void EndTreeScene()
    {
        GetComponent<AudioSource>().Play();
        // Skill points are saved before the scene load, because loading Title replaces this scene
        // and its objects.
        YourSkillPoint.SaveSP();
        Debug.Log(PlayerPrefs.GetString("MAGIC_ATTRIBUTE"));
        SceneManager.LoadScene("Title");
    }

    public void ShowStatusTree()
    {
        GetComponent<AudioSource>().Play();
        master.transform.position = new Vector3(5.6f, -4.5f, 90);
        masterF.transform.position = new Vector3(5.6f,-10,90);
        masterI.transform.position = new Vector3(5.6f,-10,90);
        masterT.transform.position = new Vector3(5.6f,-10,90);
        // The title text follows the language read in Awake; this same pattern repeats in each
        // tree handler.
        if(lg == "jp"){
            treetitle.GetComponent<Text>().text = "ステータスツリー";
        }else{
            treetitle.GetComponent<Text>().text = "Status Tree";
        }
        // Only y and z are replaced, so each tree keeps its current x.
        StatusTree.transform.position
            = new Vector3(StatusTree.transform.position.x, 0.5f, 0);
        FireTree.transform.position
            = new Vector3(FireTree.transform.position.x, 10, 0);
        IceTree.transform.position
            = new Vector3(IceTree.transform.position.x, 10, 0);
        ThunderTree.transform.position
            = new Vector3(ThunderTree.transform.position.x, 10, 0);
    }

    public void ShowFireTree()
    {
        GetComponent<AudioSource>().Play();
        // This is the same layout as ShowStatusTree, except that masterF and FireTree are the
        // visible ones.
        master.transform.position = new Vector3(5.6f,-10,90);
        masterF.transform.position = new Vector3(5.6f, -4.5f, 90);
        masterI.transform.position = new Vector3(5.6f,-10,90);
        masterT.transform.position = new Vector3(5.6f,-10,90);
        if(lg == "jp"){
            treetitle.GetComponent<Text>().text = "火のスキルツリー";
        }else{
            treetitle.GetComponent<Text>().text = "Fire Skill Tree";
        }
        StatusTree.transform.position
            = new Vector3(StatusTree.transform.position.x, 10, 0);
        FireTree.transform.position
            = new Vector3(FireTree.transform.position.x, 0.5f, 0);
        IceTree.transform.position
            = new Vector3(IceTree.transform.position.x, 10, 0);
        ThunderTree.transform.position
            = new Vector3(ThunderTree.transform.position.x, 10, 0);
    }

    public void ShowIceTree()
    {
        GetComponent<AudioSource>().Play();
        master.transform.position = new Vector3(5.6f,-10,90);
        masterF.transform.position = new Vector3(5.6f ,-10 , 90);
        masterI.transform.position = new Vector3(5.6f,-4.5f,90);
        masterT.transform.position = new Vector3(5.6f,-10,90);
        if(lg == "jp"){
            treetitle.GetComponent<Text>().text = "氷のスキルツリー";
        }else{
            treetitle.GetComponent<Text>().text = "Ice Skill Tree";
        }
        StatusTree.transform.position
            = new Vector3(StatusTree.transform.position.x, 10, 0);
        FireTree.transform.position
            = new Vector3(FireTree.transform.position.x, 10, 0);
        IceTree.transform.position
            = new Vector3(IceTree.transform.position.x, 0.5f, 0);
        ThunderTree.transform.position
            = new Vector3(ThunderTree.transform.position.x, 10, 0);
    }

    public void ShowThunderTree()
    {
        GetComponent<AudioSource>().Play();
        master.transform.position = new Vector3(5.6f,-10,90);
        masterF.transform.position = new Vector3(5.6f , -10 , 90);
        masterI.transform.position = new Vector3(5.6f,-10,90);
        masterT.transform.position = new Vector3(5.6f,-4.5f,90);
        if(lg == "jp"){
            treetitle.GetComponent<Text>().text = "雷のスキルツリー";
        }else{
            treetitle.GetComponent<Text>().text = "Thunder Skill Tree";
        }
        StatusTree.transform.position
            = new Vector3(StatusTree.transform.position.x, 10, 0);
        FireTree.transform.position
            = new Vector3(FireTree.transform.position.x, 10, 0);
        IceTree.transform.position
            = new Vector3(IceTree.transform.position.x, 10, 0);
        ThunderTree.transform.position
            = new Vector3(ThunderTree.transform.position.x, 0.5f, 0);
    }
}
