/*
 * Drives the ending's EdManager and checks what it shows over time: a new line prefab under the
 * text box every five seconds, the face sprite for each line, the end panel's fade, and the load
 * of Result, either on its own timer or after a click. The constructor wires EdManager by hand,
 * setting text1 to text9 and the six face sprites through reflection on their public field names.
 * The two helpers read back the text box's child names and the panel's alpha.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndingTests : SceneTest
{
    EdManager ed;

    public EndingTests()
    {
        ed = Make("EdManager", typeof(AudioSource), typeof(EdManager)).GetComponent<EdManager>();
        ed.textbox = Make("TextBox");
        ed.textbox.transform.position = new Vector3(0, -3, 0);
        ed.text0 = Make("Text0");
        // Reflection by field name fills text1 to text9 in one loop; if a field of that name did
        // not exist, GetField would return null and SetValue would throw.
        for (int i = 1; i <= 9; i++) typeof(EdManager).GetField("text" + i).SetValue(ed, Stage.Prefab("Text" + i));
        foreach (string f in new[] { "master1", "master2", "master3", "master4", "arisa1", "arisa2" })
            typeof(EdManager).GetField(f).SetValue(ed, new Sprite { name = f });
        ed.face = Make("Face", typeof(SpriteRenderer));
        ed.endpanel = Make("EndPanel", typeof(SpriteRenderer));
        // The panel starts fully transparent, so Fade reads 0 until the ending starts to fade it
        // in.
        ed.endpanel.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
    }

    string Lines() => string.Join(",", ed.textbox.transform.Cast<Transform>().Select(t => t.name));
    float Fade() => ed.endpanel.GetComponent<SpriteRenderer>().color.a;

    [Fact]
    public void LinesEveryFiveSecondsThenFadeAndResult()
    {
        Host.Run(5.1f);
        Assert.Equal("Text1(Clone)", Lines());
        Assert.Equal(new Vector3(0, -3, 0), ed.textbox.transform.Cast<Transform>().First().position);
        Assert.Same(ed.master1, ed.face.GetComponent<SpriteRenderer>().sprite);
        // text0 is destroyed once the first numbered line replaces it.
        Assert.True(ed.text0 == null);
        Host.Run(5);
        Assert.Equal("Text2(Clone)", Lines());
        Assert.Same(ed.arisa1, ed.face.GetComponent<SpriteRenderer>().sprite);
        Host.Run(35);
        Assert.Equal("Text9(Clone)", Lines());
        Assert.Equal(0, Fade());
        Host.Run(10);
        Assert.Equal("Text9(Clone)", Lines());
        // Ten seconds after the ninth line the panel is about half faded in, and Result loads
        // about 30 s after that.
        Assert.InRange(Fade(), 0.4f, 0.6f);
        Host.Run(29.8f);
        Assert.Equal("Test", Scene);
        Host.Run(1);
        Assert.Equal("Result", Scene);
    }

    [Fact]
    public void ClickFromTheSecondLineBlacksOutAndLoadsResult()
    {
        Host.Run(5.1f);
        Input.Click(Vector3.zero);
        Host.Run(2.1f);
        Assert.Equal("Test", Scene);
        // A click while the first line is shown does nothing, but from the second line on it
        // blacks out at once and loads Result 2 s later.
        Assert.Equal(0, Fade());
        Host.Run(3);
        Input.Click(Vector3.zero);
        Host.Frame();
        Assert.Equal(1, Fade());
        Assert.True(ed.GetComponent<AudioSource>().isPlaying);
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Result", Scene);
    }
}
