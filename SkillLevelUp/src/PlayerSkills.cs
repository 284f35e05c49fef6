namespace SkillLevelUp
{
    public class Class1
    {
        /// <summary>
        /// Level Up Skill sichern & speichern
        /// </summary>
        /// <param name="key">skillname</param>
        /// <param name="amount">skill zahl</param>
        public static void SkillUp(string key, float amount)
        {
            // A missing key reads as 0, so the first call stores just the amount.
            float skillzahl = (UnityEngine.PlayerPrefs.GetFloat(key));
            skillzahl = skillzahl + amount;

            UnityEngine.PlayerPrefs.SetFloat(key, skillzahl);
            // Writes to disk now, so a crash does not lose the gain.
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
