// The start: the editor's and the engine's part in one play.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The stub GameObject never calls Awake or Start by itself, so each is sent by hand only after the
// fields it may read, such as src here, are set.
doNotDestroy tracker = new GameObject("tracker").AddComponent<doNotDestroy>();
tracker.src = tracker.gameObject.AddComponent<AudioSource>();
tracker.gameObject.SendMessage("Awake");

Dialog intro = new GameObject("intro").AddComponent<Dialog>();
(intro.textComponent, intro.lines) = (intro.gameObject.AddComponent<TextMeshPro>(), new[] { "Psst.", "Knock them out quietly." });
bool talking = true;
// This listener is the only thing that clears talking, so the loop prints the line shown after
// Start and after each NextLine, and it stops once the last NextLine fires onDialogEnd.
intro.onDialogEnd.AddListener(() => talking = false);
intro.gameObject.SendMessage("Start");
for (; talking; intro.NextLine()) Console.WriteLine(intro.textComponent.text);

statsNstuff stats = new GameObject("player").AddComponent<statsNstuff>();
(stats.healthBar, stats.koCounter, stats.stealthKoCounter, stats.realTracker) = (new("health"), new("KOs"), new("stealth KOs"), tracker.gameObject);
stats.healthBar.AddComponent<ProgressBarScript>().bar = stats.healthBar.AddComponent<Image>();
foreach (GameObject counter in new[] { stats.koCounter, stats.stealthKoCounter })
    counter.AddComponent<LeftTextManager>().textComponent = counter.AddComponent<TextMeshPro>();
// int.Parse throws on a non-numeric argument. As the stats test shows with 3 and 0, the first
// value (default 12) ends up on the stealth KO counter and the second (default 0) on the KO
// counter.
stats.GetInfo(args.Length > 0 ? int.Parse(args[0]) : 12, args.Length > 1 ? int.Parse(args[1]) : 0);
stats.TakeDamage();
stats.updateKOs();
stats.updateStealthKOs();
Console.WriteLine($"Health {stats.healthBar.GetComponent<Image>().fillAmount}, KOs {stats.koCounter.GetComponent<TextMeshPro>().text}, stealth KOs {stats.stealthKoCounter.GetComponent<TextMeshPro>().text}");

Trigger exit = new GameObject("exit").AddComponent<Trigger>();
exit.player = stats.gameObject;
// Listeners run in the order they were added, so the score reaches the tracker before changeScene
// loads Finale and drops every object not kept across loads.
exit.itsTheEvent.AddListener(stats.SaveScore);
exit.itsTheEvent.AddListener(() => exit.changeScene("Finale"));
// The collider is put on exit.player. In the trigger test, a collider on another object is also
// sent, yet the music still plays only once.
exit.gameObject.SendMessage("OnTriggerEnter2D", stats.gameObject.AddComponent<BoxCollider2D>());

playSound finale = new GameObject("finale").AddComponent<playSound>();
finale.aud = finale.gameObject.AddComponent<AudioSource>();
GameObject[] endings = { finale.endStealth = new("stealth"), finale.endBother = new("bother"), finale.endKing = new("king"), finale.endNeutral = new("neutral") };
Array.ForEach(endings, ending => ending.SetActive(false));
tracker.finaleObject = finale.gameObject;
tracker.GiveInfoFinale();
// If no ending was made active, the line names a cutscene instead.
Console.WriteLine(SceneManager.GetActiveScene().name + ": " + (Array.Find(endings, ending => ending.activeSelf)?.name ?? "cutscene") + " ending");
