using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void CharacterScreenHidesTheLocksOfUnlockedHeroes()
    {
        PlayerPrefs.SetInt("player2", 2);
        PlayerPrefs.SetInt("player3", 7);
        PlayerPrefs.SetInt("player5", 5);
        StartIn(1);
        var screen = Find<CharacterUnlocking>();
        // Lock 3 stays shown although player3 is set, because its saved value is 7; locks 2 and 5
        // are hidden.
        Assert.Equal(new[] { true, false, true, true, false }, screen.locks.Select(l => l.activeInHierarchy));
        Assert.True(screen.charMenu.activeInHierarchy);

        screen.Back(0);
        // The scene changes only once a frame has run.
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelStartGivesTheHeroItsFightersStats()
    {
        PlayerPrefs.SetInt("CurrentPlayer", 3);
        Scenes.Start();
        Scenes.players[2].Speed = 2.5f;
        Scenes.players[2].Health = 150;
        SceneManager.LoadScene(4);
        // 0.04 s is two frames: scene 4 loads at the end of the first, and its scripts' Start runs
        // in the second.
        Engine.Wait(0.04);

        var hero = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal(2.5f, hero.GetComponent<PlayerMovement>().walkSpeed);
        Assert.Equal(150, hero.GetComponent<HealthSystem>().MaxHp);
        Assert.Equal(150, hero.GetComponent<HealthSystem>().CurrentHp);
    }

    [Fact]
    public void LevelStartWithAnotherPlayerIndexChangesNothing()
    {
        PlayerPrefs.SetInt("CurrentPlayer", 6);
        StartIn(2);
        var hero = GameObject.FindGameObjectWithTag("Player");
        // Fighter 6 has no asset, so both stats keep their default 0.
        Assert.Equal(0, hero.GetComponent<PlayerMovement>().walkSpeed);
        Assert.Equal(0, hero.GetComponent<HealthSystem>().MaxHp);
    }

    [Fact]
    public void CoinGoesOnlyWhenThePlayerRunsIntoIt()
    {
        StartIn(2);
        Engine.Collide(GameObject.Find("Rotor"), GameObject.Find("Coin"));
        // Destroy takes effect at the end of a frame, hence a frame before each check.
        Engine.Frame();
        Assert.NotNull(GameObject.Find("Coin"));
        Engine.Collide(GameObject.FindGameObjectWithTag("Player"), GameObject.Find("Coin"));
        Engine.Frame();
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void RotorTurnsItsValueEachPhysicsStep()
    {
        StartIn(2);
        var rotor = Find<ConnectingRotation>();
        float before = rotor.transform.eulerAngles.z;
        Engine.Wait(0.2);
        // 0.2 s is ten frames with one physics step each, so the rotor turns 10 × 3 = 30 degrees.
        Assert.Equal(before + 10 * rotor.value, rotor.transform.eulerAngles.z, 3);
    }

    [Fact]
    public void DialogueTypesItsLinesThenEndsAfterTheFightLine()
    {
        StartIn(2);
        var dialogue = Find<DialougeSystem>();
        Engine.Frame();
        Assert.Equal(dialogue.dialouges[0].Substring(0, 2), dialogue.dialougeText.text);
        Assert.False(dialogue.nextBtn.activeInHierarchy);
        Engine.Wait(1);
        Assert.Equal(dialogue.dialouges[0], dialogue.dialougeText.text);
        Assert.True(dialogue.nextBtn.activeInHierarchy);

        for (int line = 1; line <= 3; line++)
        {
            dialogue.DialougeIndex();
            Engine.Wait(1);
            Assert.Equal(dialogue.dialouges[line], dialogue.dialougeText.text);
        }
        Assert.Equal("Fight", dialogue.btnText.text);

        dialogue.DialougeIndex();
        Assert.False(dialogue.CanvasToDestroy.activeInHierarchy);
        AssertEnds(dialogue);
    }

    [Fact]
    public void SkipEndsTheDialogueAtOnce()
    {
        StartIn(2);
        var dialogue = Find<DialougeSystem>();
        dialogue.SkipBtn();
        Assert.False(dialogue.skipBtn.activeInHierarchy);
        Assert.False(dialogue.CanvasToDestroy.activeInHierarchy);
        AssertEnds(dialogue);
    }

    /// <summary>The canvas is destroyed after 2 s, the dialogue after 3 s.</summary>
    static void AssertEnds(DialougeSystem dialogue)
    {
        // By 2.5 s the canvas, due at 2 s, is gone and the dialogue, due at 3 s, is not; one more
        // second passes its time.
        Engine.Wait(2.5);
        // A destroyed object can no longer be shown.
        dialogue.CanvasToDestroy.SetActive(true);
        Assert.False(dialogue.CanvasToDestroy.activeInHierarchy);
        Assert.NotNull(Find<DialougeSystem>());
        Engine.Wait(1);
        Assert.Null(Find<DialougeSystem>());
    }

    [Fact]
    public void SceneTwentyOneRemovesTheOldUiAndGoesHome()
    {
        StartIn(21);
        Assert.Null(GameObject.Find("UI(Clone)"));
        var dialogue = Find<DialougeSystem>();
        for (int line = 1; line <= 3; line++) dialogue.DialougeIndex();
        Assert.Equal("Home", dialogue.btnText.text);
        // The load back to scene 0 happens at the end of this frame.
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }
}
