using UnityEngine;
using Xunit;

public class StageSmokeTests : SceneTest
{
    [Fact]
    public void StageRunsAndAThunderTalismanHitsAnEnemy()
    {
        PlayerPrefs.SetString("MAGIC_ATTRIBUTE", "thunder");
        Stage s = Stage.Build();
        Host.Run(0.5f);
        s.buttons.AttackButton();
        Host.Run(0.1f);
        Assert.NotNull(GameObject.Find("Ohuda(Clone)"));
    }
}
