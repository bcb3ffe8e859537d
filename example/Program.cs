// Does Unity's part for the game's first scene: builds the main menu in code with the real scripts,
// runs the frame loop, and plays it as a player would, printing what the stand-in shows.
using System;
using UnityEngine;
using UnityEngine.UI;

// Camera.main in the stub returns the first active object that has a Camera, so this one serves
// any later call.
new GameObject("Main Camera").AddComponent<Camera>();
GameObject bgsound = new GameObject("bgsound");
bgsound.AddComponent<AudioSource>().Play();
GameObject main = new GameObject("Main");
MainScene menu = main.AddComponent<MainScene>();
nextSceneScript next = main.AddComponent<nextSceneScript>();
ExitPopUp exit = main.AddComponent<ExitPopUp>();
// These fields are set before Host.Run because the stub calls Start only from its frame loop,
// never from AddComponent.
exit.ExitPopBg = new GameObject("ExitPopBg");
exit.ExitPopBg.AddComponent<Image>();
exit.playOfMainPage = new GameObject("play");
exit.rateOfMainPage = new GameObject("rate");
exit.moreFunOfMainPage = new GameObject("more");
exit.buttonAudioSource = main.AddComponent<AudioSource>();
exit.arrayOfColors = new[] { new Color(1, 0.8f, 0.8f), new Color(0.8f, 1, 0.8f), new Color(0.8f, 0.8f, 1) };

// 0.1 s is five 0.02 s frames, and the first of them calls Start on each script; the banner line
// is found in the log that Debug.Log fills.
Host.Run(0.1f);
Console.WriteLine("> main menu started, banner asked for: " + Host.log.Find(line => line.StartsWith("Banner")));

// Escape stays held for all five frames, since Input.GetKey only checks this set, and it is
// released before the prompt's state is printed.
Input.held.Add(KeyCode.Escape);
Host.Run(0.1f);
Input.held.Clear();
Console.WriteLine("> Escape: prompt shown " + exit.ExitPopBg.activeSelf + " in " + exit.ExitPopBg.GetComponent<Image>().color + ", Play button shown " + exit.playOfMainPage.activeSelf);
exit.NoButton();
Console.WriteLine("> No: prompt shown " + exit.ExitPopBg.activeSelf + ", Play button shown " + exit.playOfMainPage.activeSelf);

menu.OnclickRateUsGames();
Console.WriteLine("> Rate Us opened " + Host.opened[0]);

next.OnClickNextBtn(1);
while (!Host.scenes.Contains("LoadingScene")) Host.Run(0.1f);
Console.WriteLine("> Next: scene loaded: " + Host.scenes[0] + " at " + Host.time.ToString("0.00") + " s");
new GameObject("Loading").AddComponent<LoadingScene>();
while (!Host.scenes.Contains("1")) Host.Run(0.1f);
// SceneManager.LoadScene destroys each root object not marked by DontDestroyOnLoad, so bgsound
// prints true only if something kept it.
Console.WriteLine("> LoadingScene loaded scene " + Host.scenes[1] + ", bgsound still there: " + (bool)bgsound + ", music playing: " + bgsound.GetComponent<AudioSource>().isPlaying);
