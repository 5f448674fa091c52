// The game's start: does the engine's part (loads the first scene and runs frames) and plays
// level 1 as a player would.
using System;
using UnityEngine;

// Registers the scene builders, loads Premenu and runs 4.1 seconds of frames. It then plays level
// 1 with no input or physics: it opens the level selection by calling the pages and picks level 1.
// It moves the bike onto the star, the checkpoint and the finish, sends each the contact message a
// collision would, presses Next, and prints the scene, stars, savepoint and unlocked level count.
Scenes.Register();
Console.WriteLine("[player] starts the game");
Host.Load("Premenu");
Host.Run(4.1f);
Console.WriteLine("[player] sees the " + Application.loadedLevelName + " scene and presses Play");
Host.Frame();
UIManager.Obj._menupage.Close();
UIManager.Obj._levelselectionpage.Open();
Host.Frame();
Console.WriteLine("[player] chooses level 1");
LevelselectionPage.obj.SelectLevel(1);
// Five frames at 0.02 s each, time for a scene load asked for by SelectLevel to happen and for the
// new scene's behaviours to start.
Host.Run(0.1f);
Console.WriteLine("[player] rides " + RBike.obj.name + " in the " + Application.loadedLevelName + " scene");
GameObject body = GameObject.Find("BikeCollisionBody");
foreach (string trigger in new[] { "StarTrigger", "CheckpointTrigger" })
{
    GameObject target = GameObject.Find(trigger);
    RBike.obj.transform.position = target.transform.position;
    Console.WriteLine("[player] reaches " + target.transform.parent.name);
    target.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
    Host.Frame();
}
GameObject finish = GameObject.Find("Finish");
RBike.obj.transform.position = finish.transform.position;
Console.WriteLine("[player] reaches the finish");
finish.SendMessage("OnCollisionEnter", new Collision(RBike.obj.gameObject));
Host.Frame();
Console.WriteLine("[player] presses Next");
InGameUIManager.Obj._levelcompletepage.Next();
Host.Run(0.1f);
Console.WriteLine("Scene: " + Application.loadedLevelName + ", level selection open: " + UIManager.Obj._levelselectionpage.gameObject.activeSelf);
Console.WriteLine("Stars collected: " + GameController.starsCollected);
Console.WriteLine("Savepoint: " + GameController.savepoint);
Console.WriteLine("Unlocked levels: " + PlayerPrefs.GetInt(StoreManager.LEVELS_UNLOCK));
