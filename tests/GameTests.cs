using System.Diagnostics;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static: the tests stay in this one class, which runs them one at a time.
public class GameTests
{
    static T Make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

    static playSound Finale(int totalEnemies = 16) // a playSound with its four endings inactive
    {
        playSound finale = Make<playSound>();
        finale.aud = finale.gameObject.AddComponent<AudioSource>();
        finale.totalEnemies = totalEnemies;
        (finale.endStealth, finale.endBother, finale.endKing, finale.endNeutral) = (new GameObject("endStealth"), new GameObject("endBother"), new GameObject("endKing"), new GameObject("endNeutral"));
        foreach (GameObject end in Ends(finale)) end.SetActive(false);
        return finale;
    }

    static GameObject[] Ends(playSound finale) => new[] { finale.endStealth, finale.endBother, finale.endKing, finale.endNeutral };

    static string Shown(playSound finale) => string.Join("+", Ends(finale).Where(end => end.activeSelf).Select(end => end.name).Append(finale.aud.played.Count > 0 ? "music" : "").Where(s => s != ""));

    [Fact]
    public void AnimateThing()
    {
        Trigger trigger = Make<Trigger>();
        trigger.animator = Make<Animator>();
        trigger.AnimateThing("open");
        Assert.Equal("open", trigger.animator.trigger);
    }

    [Fact]
    public void DelayThingFiresDelayEventAfterTheWait()
    {
        Trigger trigger = Make<Trigger>();
        Stopwatch watch = Stopwatch.StartNew();
        long firedAt = -1;
        trigger.delayEvent.AddListener(() => firedAt = watch.ElapsedMilliseconds);
        trigger.DelayThing(1);
        Assert.InRange(firedAt, 990, 5000);
    }

    [Fact]
    public void Teleport()
    {
        Trigger trigger = Make<Trigger>();
        trigger.player = new GameObject("player");
        trigger.teleportTarget = new GameObject("floor 2");
        trigger.teleportTarget.transform.position = new Vector3(3, 4, 0);
        trigger.teleport();
        Assert.Equal(new Vector3(3, 4, 0), trigger.player.transform.position);
    }

    [Fact]
    public void ChangeSceneAndRestartLevelLoadAFreshScene()
    {
        Make<Trigger>().changeScene("Level2");
        Assert.Null(Object.FindObjectOfType<Trigger>());
        Make<Trigger>().restartLevel();
        Assert.Null(Object.FindObjectOfType<Trigger>());
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PauseGameAndResumeGame()
    {
        Trigger trigger = Make<Trigger>();
        trigger.pauseGame();
        Assert.Equal(0f, Time.timeScale);
        trigger.resumeGame();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FlipSelf()
    {
        Trigger trigger = Make<Trigger>();
        trigger.flipSelf();
        Assert.Equal(new Vector3(-1, 1, 1), trigger.transform.localScale);
    }

    [Fact]
    public void TakeDamageShowsHpUntilItIsSpent()
    {
        statsNstuff stats = Make<statsNstuff>();
        stats.healthBar = new GameObject("health bar");
        Image bar = stats.healthBar.AddComponent<ProgressBarScript>().bar = stats.healthBar.AddComponent<Image>();
        stats.TakeDamage();
        Assert.Equal(0.95f, bar.fillAmount, 4);
        stats.hp = 0f;
        stats.TakeDamage();
        Assert.Equal((0f, 0.95f), (stats.hp, bar.fillAmount));
    }

    [Fact]
    public void UpdateKOsShowTheCounts()
    {
        statsNstuff stats = Make<statsNstuff>();
        (stats.enemyKO, stats.stealthKO) = (3, 5);
        stats.updateKOs();
        stats.updateStealthKOs();
        (stats.koCounter, stats.stealthKoCounter) = (new GameObject("KOs"), new GameObject("stealth KOs"));
        foreach (GameObject counter in new[] { stats.koCounter, stats.stealthKoCounter })
            counter.AddComponent<LeftTextManager>().textComponent = counter.AddComponent<TextMeshPro>();
        stats.updateKOs();
        stats.updateStealthKOs();
        Assert.Equal("3", stats.koCounter.GetComponent<TextMeshPro>().text);
        Assert.Equal("5", stats.stealthKoCounter.GetComponent<TextMeshPro>().text);
    }

    [Fact]
    public void SaveScoreWritesTheCountsIntoTheTracker()
    {
        statsNstuff stats = Make<statsNstuff>();
        stats.GetInfo(4, 2);
        stats.SaveScore();
        doNotDestroy tracker = (stats.realTracker = new GameObject("tracker")).AddComponent<doNotDestroy>();
        stats.SaveScore();
        Assert.Equal((4, 2), (tracker.stealthKO, tracker.enemyKO));
    }

    [Fact]
    public void GiveInfoHandsTheCountsToTheEnding()
    {
        doNotDestroy tracker = Make<doNotDestroy>();
        tracker.src = tracker.gameObject.AddComponent<AudioSource>();
        (tracker.stealthKO, tracker.enemyKO, tracker.normal) = (2, 1, new AudioClip());
        tracker.statsObj = tracker.finaleObject = new GameObject("no playSound");
        tracker.GiveInfo();
        tracker.GiveInfoFinale();
        playSound level = Finale(), finale = Finale();
        (tracker.statsObj, tracker.finaleObject) = (level.gameObject, finale.gameObject);
        tracker.GiveInfo();
        tracker.GiveInfoFinale();
        Assert.Equal(("endBother", "endBother"), (Shown(level), Shown(finale)));
        Assert.Equal(new[] { tracker.normal, tracker.normal }, tracker.src.played);
    }

    [Fact]
    public void GetInfoShowsTheEndingTheCountsEarn()
    {
        string Earned(int stealthKO, int enemyKO, int totalEnemies)
        {
            playSound finale = Finale(totalEnemies);
            finale.GetInfo(stealthKO, enemyKO);
            return Shown(finale);
        }
        Assert.Equal("music", Earned(16, 0, 16));
        Assert.Equal("endBother", Earned(15, 1, 16));
        Assert.Equal("endKing+music", Earned(19, 0, 20));
        Assert.Equal("endStealth", Earned(2, 0, 20));
        Assert.Equal("endNeutral", Earned(1, 0, 20));
    }

    [Fact]
    public void PlaySound()
    {
        playSound sound = Finale();
        sound.aud.clip = new AudioClip();
        sound.play_Sound();
        Assert.Equal(new[] { sound.aud.clip }, sound.aud.played);
    }

    [Fact]
    public void DialogTypesEachLineThenEnds()
    {
        Dialog dialog = Make<Dialog>();
        (dialog.textComponent, dialog.lines) = (Make<TextMeshPro>(), new[] { "Hi.", "Go!" });
        string shown = "";
        dialog.onDialogEnd.AddListener(() => shown += " end");
        dialog.gameObject.SendMessage("Start");
        for (int line = 0; line < 2; line++, dialog.NextLine()) shown += dialog.textComponent.text;
        Assert.Equal("Hi.Go! end", shown);
    }

    [Fact]
    public void StartEventFiresAtStartAndItsTheEventForThePlayerOnly()
    {
        Trigger trigger = Make<Trigger>();
        trigger.player = new GameObject("player");
        string fired = "";
        trigger.startEvent.AddListener(() => fired += "start ");
        trigger.itsTheEvent.AddListener(() => fired += "player");
        trigger.gameObject.SendMessage("Start");
        trigger.gameObject.SendMessage("OnTriggerEnter2D", Make<Collider2D>());
        trigger.gameObject.SendMessage("OnTriggerEnter2D", trigger.player.AddComponent<Collider2D>());
        Assert.Equal("start player", fired);
    }

    [Fact]
    public void ChangeMusicPlaysOnTheTracker()
    {
        AudioSource music = Make<doNotDestroy>().src = Make<AudioSource>();
        AudioClip clip = new();
        Make<Trigger>().changeMusic(clip);
        Assert.Equal(new[] { clip }, music.played);
    }
}
