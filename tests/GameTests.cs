/*
 * These xUnit checks drive the game's components through the stub engine. Each test builds objects
 * with Make, wires fields and listeners by hand, sends lifecycle and trigger messages with
 * SendMessage, and then asserts on recorded state: animator trigger, played clips, fill amounts,
 * active flags, Time.timeScale and the active scene. Finale builds a playSound whose four endings
 * start inactive, so an ending that gets turned on can be asserted. The static live object list
 * and Time.timeScale carry over from one test to the next.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Each component gets its own new object named after its type. That object joins the live list
    /// and stays findable until a scene load removes it.
    /// </summary>
    static T Make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    /// <summary>
    /// totalEnemies defaults to 16, the total used by the all-stealth and bother cases below.
    /// </summary>
    static playSound Finale(int totalEnemies = 16) // its four endings inactive
    {
        playSound finale = Make<playSound>();
        (finale.aud, finale.totalEnemies) = (finale.gameObject.AddComponent<AudioSource>(), totalEnemies);
        foreach (GameObject end in new[] { finale.endStealth = new(""), finale.endBother = new(""), finale.endKing = new(""), finale.endNeutral = new("") })
            end.SetActive(false);
        return finale;
    }

    [Fact]
    public void TriggerEventsRunWhatIsWiredToThem()
    {
        // The clip is read back from the AudioSource held by a doNotDestroy, so changeMusic
        // reaches the music through that object and not through the trigger.
        AudioSource music = Make<doNotDestroy>().src = Make<AudioSource>();
        Trigger trigger = Make<Trigger>();
        (trigger.animator, trigger.player, trigger.teleportTarget) = (Make<Animator>(), new(""), new(""));
        // position is a field here, so x can be set in place, and the assert expects the player at
        // x 3 after teleport.
        trigger.teleportTarget.transform.position.x = 3;
        AudioClip clip = new();
        trigger.startEvent.AddListener(() => trigger.AnimateThing("open"));
        trigger.itsTheEvent.AddListener(trigger.teleport);
        trigger.itsTheEvent.AddListener(() => trigger.changeMusic(clip));
        trigger.delayEvent.AddListener(trigger.flipSelf);
        trigger.delayEvent.AddListener(trigger.pauseGame);
        trigger.gameObject.SendMessage("Start");
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Make<BoxCollider2D>());
        // Only the second send uses the player's collider. With the played count asserted as 1,
        // itsTheEvent runs once.
        trigger.gameObject.SendMessage("OnTriggerEnter2D", trigger.player.AddComponent<BoxCollider2D>());
        // With zero delay, delayEvent has already run at the assert: flipSelf turns localScale.x
        // from 1 to -1 and pauseGame sets timeScale to 0.
        trigger.DelayThing(0);
        Assert.Equal(("open", 3f, clip, 1, -1f, 0f), (trigger.animator.trigger, trigger.player.transform.position.x, music.clip, music.played.Count, trigger.transform.localScale.x, Time.timeScale));
        // This also returns the shared timeScale to its default of 1 for later tests.
        trigger.resumeGame();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StatsShowAndTheTrackerCarriesThemToTheEnding()
    {
        doNotDestroy tracker = Make<doNotDestroy>();
        (tracker.src, tracker.normal) = (tracker.gameObject.AddComponent<AudioSource>(), new());
        tracker.gameObject.SendMessage("Awake");
        statsNstuff stats = Make<statsNstuff>();
        stats.GetInfo(3, 0);
        stats.updateKOs(); // none set yet
        stats.updateStealthKOs();
        // None of these calls may throw while no display or tracker is assigned.
        stats.SaveScore();
        ProgressBarScript bar = Make<ProgressBarScript>();
        LeftTextManager kos = Make<LeftTextManager>(), stealthKos = Make<LeftTextManager>();
        (bar.bar, kos.textComponent, stealthKos.textComponent) = (Make<Image>(), Make<TextMeshPro>(), Make<TextMeshPro>());
        (stats.healthBar, stats.koCounter, stats.stealthKoCounter, stats.realTracker) = (bar.gameObject, kos.gameObject, stealthKos.gameObject, tracker.gameObject);
        stats.TakeDamage();
        stats.updateKOs();
        stats.updateStealthKOs();
        stats.hp = 0f;
        // After hp is forced to 0, a further hit must leave hp at 0.
        stats.TakeDamage();
        Assert.Equal((0f, 0.95f, "0", "3"), (stats.hp, bar.bar.fillAmount, kos.textComponent.text, stealthKos.textComponent.text));
        stats.SaveScore();
        Make<Trigger>().changeScene("Finale");
        // restartLevel reloads the active scene, so the name stays Finale. The tracker is still
        // found because only DontDestroyOnLoad marks an object as kept, while both triggers are
        // gone.
        Make<Trigger>().restartLevel();
        Assert.Equal(("Finale", tracker, null), (SceneManager.GetActiveScene().name, Object.FindObjectOfType<doNotDestroy>(), Object.FindObjectOfType<Trigger>()));
        tracker.GiveInfo(); // none set yet: logged
        tracker.GiveInfoFinale();
        tracker.finaleObject = Finale().gameObject;
        tracker.GiveInfoFinale();
        // The saved 3 stealth KOs and 0 KOs gave the first finale its stealth ending. After this
        // update to 0 and 2, the second finale shows the bother ending.
        tracker.UpdateScoreReal(0, 2);
        tracker.statsObj = Finale().gameObject;
        tracker.GiveInfo();
        Assert.True(tracker.finaleObject.GetComponent<playSound>().endStealth.activeSelf);
        Assert.True(tracker.statsObj.GetComponent<playSound>().endBother.activeSelf);
        Assert.Equal(new[] { tracker.normal, tracker.normal }, tracker.src.played);
    }

    [Fact]
    public void GetInfoShowsTheEndingTheCountsEarn()
    {
        // Here totalEnemies defaults to 20, not the 16 used by Finale.
        playSound Earned(int stealthKO, int enemyKO, int totalEnemies = 20) { playSound finale = Finale(totalEnemies); finale.GetInfo(stealthKO, enemyKO); return finale; }
        // All 16 of 16 taken out by stealth plays exactly one sound.
        Assert.Single(Earned(16, 0, 16).aud.played);
        Assert.True(Earned(15, 1, 16).endBother.activeSelf);
        playSound king = Earned(19, 0);
        king.play_Sound();
        // 19 stealth KOs out of 20 earn the king ending, and play_Sound adds a second recorded
        // play.
        Assert.True(king.endKing.activeSelf && king.aud.played.Count == 2);
        Assert.True(Earned(2, 0).endStealth.activeSelf);
        // Out of 20 enemies, 2 stealth KOs earn the stealth ending and 1 earns neutral, so the
        // boundary between them lies between those two counts.
        Assert.True(Earned(1, 0).endNeutral.activeSelf);
    }

    [Fact]
    public void DialogTypesEachLineThenEnds()
    {
        Dialog dialog = Make<Dialog>();
        (dialog.textComponent, dialog.lines) = (Make<TextMeshPro>(), new[] { "Hi.", "Go!" });
        string shown = "";
        dialog.onDialogEnd.AddListener(() => shown += " end");
        dialog.gameObject.SendMessage("Start");
        // The text is read after Start and after the first NextLine. The second NextLine fires
        // onDialogEnd, which gives "Hi.Go! end".
        for (int line = 0; line < 2; line++, dialog.NextLine()) shown += dialog.textComponent.text;
        Assert.Equal("Hi.Go! end", shown);
    }
}
