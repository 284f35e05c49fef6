using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill-point label of the skill-tree screen. The points are static, so the tree controllers
/// check and spend them without a reference to this object; each spend is saved at once.
/// </summary>
public class YourSkillPoint : MonoBehaviour
{
    private static int skillpoint;

    // Start is called before the first frame update
    void Start()
    {
        // Points granted by EXPManager at each level-up.
        skillpoint = PlayerPrefs.GetInt("SKILL_POINT", 0);
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().text = "SP:" + skillpoint;
    }

    public static bool CanMaster(int cost)
    {
        return skillpoint >= cost;
    }

    public static void SkillPointChange(int cost)
    {
        skillpoint -= cost;
        // Written at once, as the controllers save each learned skill.
        SaveSP();
    }

    public static void SaveSP()
    {
        PlayerPrefs.SetInt("SKILL_POINT", skillpoint);
        PlayerPrefs.Save();
    }
}
