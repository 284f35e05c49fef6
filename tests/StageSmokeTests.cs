using System.Linq;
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

public class EnemySmokeTests : SceneTest
{
    [Fact]
    public void EnemyBuiltLikeItsPrefabTakesAThunderHit()
    {
        Stage.Build();
        var enemy = Stage.Enemy<Enemy0>(new Vector3(5, 0, 0));
        Host.Frame();
        Stage.Spell("thunder", new Vector3(5, 0, 0));
        Host.Frame();
        Assert.Equal(0.5f, ((Transform)enemy.transform.Cast<Transform>().First()).Cast<Transform>().First().GetComponent<UnityEngine.UI.Slider>().value, 3);
    }
}
