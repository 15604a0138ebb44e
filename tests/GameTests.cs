/*
 * Checks the game's scripts against the stub engine, ad service and store by playing the engine's
 * part. Each test builds objects with Create, sets their inspector fields, then sends Unity
 * messages or calls button methods directly. Results are read from captured console text, from
 * PlayerPrefs, or from static engine values such as Time.timeScale and AudioListener.volume.
 * Static state that the scripts keep, a load counter and a store controller, is reset through
 * ResetStatic before the tests that depend on it.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// Engine, ad and store state is static: the tests run one at a time and each sets what it reads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new GameTests for each test, so each test starts with an empty buffer.
    /// </summary>
    StringWriter output = new StringWriter();

    public GameTests()
    {
        // The redirect is process-wide, so game output, stub messages and Debug.Log all land in
        // this test's buffer.
        Console.SetOut(output);
    }

    string Printed()
    {
        // Returns only what was printed since the last call and then empties the buffer, so each
        // assertion sees the output of the steps just before it.
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    static T Create<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void ResetStatic<T>(string field, object value)
    {
        // Writes a private static field by name; a misspelt name makes GetField return null and
        // SetValue then throws NullReferenceException.
        typeof(T).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }

    [Fact]
    public void InterstitialShowsOnTheFirstLoadAndEveryFourthAfter()
    {
        // With the counter at 0 the test expects an ad on loads 1, 5 and 9, where load % 4 == 1,
        // and no output on the other six.
        ResetStatic<Ad3sec>("loadCount", 0);
        Advertisement.isLoaded = true;
        for (int load = 1; load <= 9; load++)
        {
            Create<Ad3sec>("Ad").SendMessage("Start");
            Assert.Equal(load % 4 == 1 ? "Advertisement shows video\n" : "", Printed());
        }
    }

    [Fact]
    public void AdButtonsShowTheirPlacementOnlyWhenAnAdIsReady()
    {
        var video = Create<AdVideo>("Video ad");
        var chest = Create<ChestAddManager>("Chest");
        // With no ad loaded, neither button may print; once loaded, each prints its own placement,
        // in call order.
        Advertisement.isLoaded = false;
        video.ShowAd();
        chest.ShowAd();
        Assert.Empty(Printed());
        Advertisement.isLoaded = true;
        video.ShowAd();
        chest.ShowAd();
        Assert.Equal("Advertisement shows video\nAdvertisement shows rewardedVideo\n", Printed());
    }

    [Fact]
    public void FreeZcoinsAddTheirAmountEachPress()
    {
        var free = Create<GetZCoins>("Free Zcoins");
        free.AddTo = "Zcoins";
        free.amount = 10;
        // 5 + 10 + 10 = 25, so each press adds amount to the saved value instead of replacing it.
        PlayerPrefs.SetFloat("Zcoins", 5);
        free.getZcoins(free.getzcoins);
        free.getZcoins(free.getzcoins);
        Assert.Equal(25, PlayerPrefs.GetFloat("Zcoins"));
    }

    [Fact]
    public void ShopDeclinesUnpaidPurchasesAndCreditsAPaidOne()
    {
        // A controller left over from an earlier test would make the shop look initialized, so it
        // is cleared before the first buy.
        ResetStatic<IAPmanager>("m_StoreController", null);
        PlayerPrefs.SetFloat("Zcoins", 0);
        var shop = Create<IAPmanager>("Shop");
        Assert.Same(shop, IAPmanager.Instance);
        shop.Buy20Zcoin();
        Assert.Contains("Not initialized", Printed());
        // The stub store calls OnInitialized inside Start, so the PASS line is printed by the time
        // Start returns.
        shop.SendMessage("Start");
        Assert.Contains("OnInitialized: PASS", Printed());
        shop.Buy20Zcoin();
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'zcoin20', PurchaseFailureReason: PaymentDeclined", Printed());

        // takesPayment is static and is switched back right after the one purchase meant to
        // succeed, so later tests see a declining store.
        StoreController.takesPayment = true;
        shop.Buy20Zcoin();
        StoreController.takesPayment = false;
        Assert.Contains("You've just bought 20 Zcoins!", Printed());
        // A processed purchase alone leaves Zcoins at 0; the credit comes from a pack's
        // OnPurchaseCompleted, called by hand below.
        Assert.Equal(0, PlayerPrefs.GetFloat("Zcoins"));
        var pack = Create<Get20>("Buy 20 Zcoins");
        pack.AddTo = "Zcoins";
        pack.amount = 20;
        pack.OnPurchaseCompleted(new Product("zcoin20"));
        Assert.Equal(20, PlayerPrefs.GetFloat("Zcoins"));
    }

    [Theory]
    [InlineData(typeof(Get20), "zcoin20")]
    [InlineData(typeof(Get50), "zcoin50")]
    [InlineData(typeof(Get100), "zcoin100")]
    [InlineData(typeof(Get500), "zcoin500")]
    [InlineData(typeof(Get1300), "zcoin1300")]
    public void EachPackCreditsOnlyItsOwnProduct(Type type, string own)
    {
        // dynamic lets one body set fields and call OnPurchaseCompleted on whichever pack type the
        // case names; amount is given as a float.
        dynamic pack = Activator.CreateInstance(type);
        pack.AddTo = "Zcoins";
        pack.amount = 7f;
        foreach (var id in new[] { "zcoin20", "zcoin50", "zcoin100", "zcoin500", "zcoin1300", "unknown" })
        {
            // Every id starts from 0, including one that no pack owns, and only the pack's own id
            // may raise the total to 7.
            PlayerPrefs.SetFloat("Zcoins", 0);
            pack.OnPurchaseCompleted(new Product(id));
            Assert.Equal(id == own ? 7 : 0, PlayerPrefs.GetFloat("Zcoins"));
        }
    }

    [Fact]
    public void OnlyThePlayerSpawnsBothCratesAtTheirPointsAndLeavingDestroysACrate()
    {
        var spawner = Create<InstantiateOntrigger>("Spawner");
        spawner.MedicalCrate = new GameObject("MedicalCrate");
        spawner.AmmoCrate = new GameObject("AmmoCrate");
        spawner.MedicalSpawnPoint = new GameObject("Medical point").transform;
        spawner.MedicalSpawnPoint.position = new Vector3(1, 0, 2);
        spawner.AmmoSpawnPoint = new GameObject("Ammo point").transform;
        spawner.AmmoSpawnPoint.position = new Vector3(3, 0, 4);
        var crate = Create<CrateDestroy>("Crate");
        var player = Create<Collider>("Player");
        // The player is still Untagged here, so neither a spawn nor a destroy may happen and
        // nothing is printed.
        spawner.SendMessage("OnTriggerEnter", player);
        crate.SendMessage("OnTriggerExit", player);
        Assert.Empty(Printed());

        player.gameObject.tag = "Player";
        spawner.SendMessage("OnTriggerEnter", player);
        // Clones are found by the stub's "(Clone)" suffix, and each must sit exactly at its own
        // spawn point.
        Assert.Equal(new Vector3(1, 0, 2), GameObject.Find("MedicalCrate(Clone)").transform.position);
        Assert.Equal(new Vector3(3, 0, 4), GameObject.Find("AmmoCrate(Clone)").transform.position);
        crate.SendMessage("OnTriggerExit", player);
        Assert.Null(GameObject.Find("Crate"));
    }

    [Fact]
    public void TextureScrollsBySpeedTimesFrameTimeAndNotWhilePaused()
    {
        var water = Create<Invector.vAnimateUV>("Water");
        water.speed = new Vector2(1, -2);
        water.textureParameters = new[] { "_MainTex", "_BumpMap" };
        water._renderer = water.gameObject.AddComponent<Renderer>();
        // Worked numbers: speed (1, -2) over two frames of 0.02 s gives (0.04, -0.08); the third
        // frame at timeScale 0 has deltaTime 0 and adds nothing.
        Time.timeScale = 1;
        water.SendMessage("Update");
        water.SendMessage("Update");
        Time.timeScale = 0;
        water.SendMessage("Update");
        // timeScale is restored so that later tests start unpaused.
        Time.timeScale = 1;
        // Both texture names must carry the same offset, to 5 decimal places.
        foreach (var texture in water.textureParameters)
        {
            var offset = water._renderer.material.GetTextureOffset(texture);
            Assert.Equal(2 * Time.unscaledDeltaTime, offset.x, 5);
            Assert.Equal(-4 * Time.unscaledDeltaTime, offset.y, 5);
        }
    }

    [Fact]
    public void MenuSoundAndPauseButtons()
    {
        // Each button's effect is read straight from the static value it should change, starting
        // with the scene that the menu button loads.
        Create<LoadMainMenu>("Menu").Sceneload();
        Assert.Equal("Scene selection", SceneManager.GetActiveScene().name);
        Create<MuteAudio>("Mute").MuteSounds();
        Assert.Equal(0, AudioListener.volume);
        Create<PlayAudio>("Unmute").PlaySounds();
        Assert.Equal(1, AudioListener.volume);
        Create<PauseGame>("Pause menu").SendMessage("Start");
        Assert.Equal(0, Time.timeScale);
        Create<Resume>("Resume").SendMessage("Start");
        Assert.Equal(1, Time.timeScale);
    }
}
