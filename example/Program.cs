// Plays the engine's part for one scene: builds the scene's objects with their inspector values,
// sends them Unity's messages in order and presses each button once, printing what changed.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each object gets one component, whose Awake has already run when Create returns, so singletons
// and Awake-time setup exist before any message below.
T Create<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

// Each load makes a fresh Ad object, and its count is kept in a static field across instances, so
// the printout shows on which of the five loads an interstitial appears.
for (int load = 1; load <= 5; load++)
{
    Console.WriteLine("-- scene load " + load);
    Create<Ad3sec>("Ad").SendMessage("Start");
}

Console.WriteLine("-- shop: Awake, a buy before Start, Start, a buy of 20 Zcoins");
var shop = Create<IAPmanager>("Shop");
// This buy comes before Start, so it reaches the shop while its store is not yet initialized.
IAPmanager.Instance.Buy20Zcoin();
shop.SendMessage("Start");
var pack = Create<Get20>("Buy 20 Zcoins");
pack.AddTo = "Zcoins";
pack.amount = 20;
// After Start the stub store is ready but declines the purchase, because takesPayment is never set
// in this program.
shop.Buy20Zcoin();
Console.WriteLine("saved Zcoins: " + PlayerPrefs.GetFloat("Zcoins"));

Console.WriteLine("-- free Zcoins button");
var free = Create<GetZCoins>("Free Zcoins");
free.AddTo = "Zcoins";
free.amount = 10;
// The button method is passed the component's own getzcoins field as its argument, as a button's
// inspector binding would.
free.getZcoins(free.getzcoins);
Console.WriteLine("saved Zcoins: " + PlayerPrefs.GetFloat("Zcoins"));

Console.WriteLine("-- video ad and chest ad buttons");
Create<AdVideo>("Video ad").ShowAd();
Create<ChestAddManager>("Chest").ShowAd();

Console.WriteLine("-- the player enters the spawner's trigger, then leaves the ammo crate");
var spawner = Create<InstantiateOntrigger>("Spawner");
// The prefabs and spawn points are plain objects, and only the points' positions matter, so the
// printout shows each clone at its point.
spawner.MedicalCrate = new GameObject("MedicalCrate");
spawner.AmmoCrate = new GameObject("AmmoCrate");
spawner.MedicalSpawnPoint = new GameObject("Medical point").transform;
spawner.MedicalSpawnPoint.position = new Vector3(2, 0, 5);
spawner.AmmoSpawnPoint = new GameObject("Ammo point").transform;
spawner.AmmoSpawnPoint.position = new Vector3(-2, 0, 5);
var player = Create<Collider>("Player");
player.gameObject.tag = "Player";
spawner.SendMessage("OnTriggerEnter", player);
// The ammo clone is given a CrateDestroy at run time; SendMessage then reaches that component's
// OnTriggerExit with the tagged player.
GameObject.Find("AmmoCrate(Clone)").AddComponent<CrateDestroy>().SendMessage("OnTriggerExit", player);

Console.WriteLine("-- three frames, then pause, a frame, and resume");
var water = Create<Invector.vAnimateUV>("Water");
water.speed = new Vector2(1, 0.5f);
water._renderer = water.gameObject.AddComponent<Renderer>();
for (int frame = 1; frame <= 4; frame++)
{
    // The pause menu's Start runs before frame 4's Update, so that frame's deltaTime is 0; with
    // speed (1, 0.5) and 0.02 s frames each earlier frame moves the offset by (0.02, 0.01).
    if (frame == 4)
    {
        Create<PauseGame>("Pause menu").SendMessage("Start");
    }
    water.SendMessage("Update");
    Console.WriteLine("time scale " + Time.timeScale + ", texture offset " + water._renderer.material.GetTextureOffset("_MainTex"));
}
Create<Resume>("Resume").SendMessage("Start");
Console.WriteLine("time scale " + Time.timeScale);

Console.WriteLine("-- mute, then unmute");
Create<MuteAudio>("Mute").MuteSounds();
Console.WriteLine("volume " + AudioListener.volume);
Create<PlayAudio>("Unmute").PlaySounds();
Console.WriteLine("volume " + AudioListener.volume);

Console.WriteLine("-- back to the menu");
Create<LoadMainMenu>("Menu").Sceneload();
Console.WriteLine("active scene: " + SceneManager.GetActiveScene().name);
