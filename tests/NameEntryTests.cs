/*
 * Checks that NameDecideButton saves the typed name under PLAYER_NAME, disables the button and
 * loads OP between 1.9 and 2.1 seconds later, and that a name saved beforehand loads OP on the
 * first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NameEntryTests : SceneTest
{
    [Fact]
    public void TypedNameIsSavedAndOpeningLoadsTwoSecondsLater()
    {
        GameObject go = Make("NameDecide", typeof(AudioSource), typeof(Button), typeof(NameDecideButton));
        var entry = go.GetComponent<NameDecideButton>();
        entry.namefield = Make("NameField", typeof(InputField)).GetComponent<InputField>();
        entry.decideButton = go.GetComponent<Button>();
        Host.Frame();
        Assert.Equal("Test", Scene);

        entry.namefield.text = "Mika";
        entry.DecideButton();
        Assert.Equal("Mika", PlayerPrefs.GetString("PLAYER_NAME"));
        Assert.False(entry.decideButton.interactable);
        // At 1.9 seconds the scene is still Test; by 2.1 seconds it is OP.
        Host.Run(1.9f);
        Assert.Equal("Test", Scene);
        Host.Run(0.2f);
        Assert.Equal("OP", Scene);
    }

    [Fact]
    public void SavedNameGoesStraightToOpening()
    {
        PlayerPrefs.SetString("PLAYER_NAME", "Mika");
        Make("NameDecide", typeof(NameDecideButton));
        Host.Frame();
        Assert.Equal("OP", Scene);
    }
}
