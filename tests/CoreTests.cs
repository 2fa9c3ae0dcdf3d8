/*
 * Exercises the game's storage, scene navigation, rating, message and demo components through the
 * UnityEngine stubs, checking only what they leave behind: PlayerPrefs keys, the scene name
 * SceneManager records, Time.timeScale and lines in Output. Each test builds its objects with Add
 * or Make, then steps frames with Host.RunFrame or Frames so the components' first-frame setup has
 * run before the calls under test. Scene changes are read back as names, since the stub loads no
 * scene files and a Single load only destroys root objects not kept on load.
 */
using SolsaLio;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoreTests : UnityTest
{
    [Fact]
    public void UserStorageStoresDefaultsCountsOpensAndRoundTripsData()
    {
        var storage = Add<UserStorage>("UserStorage");
        // A single Add already leaves an open count of 1 and music on in PlayerPrefs, so creating
        // the component writes its defaults and counts this launch.
        Assert.Equal(1, PlayerPrefs.GetInt("m_nOpenAppCount"));
        Assert.Equal(1, PlayerPrefs.GetInt("m_bUseMusic"));
        // Destroying the object and adding a fresh one acts as a relaunch: the new component takes
        // over Instance and reads the stored count back, now 2.
        Object.Destroy(storage.gameObject);
        var relaunched = Add<UserStorage>("UserStorage");
        Assert.Same(relaunched, UserStorage.Instance);
        Assert.Equal(2, relaunched.m_nOpenAppCount);
        // The false sound flag reaches the next instance only because SaveData() runs before the
        // destroy.
        relaunched.m_bUseSound = false;
        relaunched.SaveData();
        Object.Destroy(relaunched.gameObject);
        relaunched = Add<UserStorage>("UserStorage");
        Assert.False(relaunched.m_bUseSound);

        // The keyed SaveData overloads take an int, a string and a bool, and GetData<T> reads each
        // back with the matching type.
        relaunched.SaveData("level", 7);
        relaunched.SaveData("name", "ruby");
        relaunched.SaveData("vip", true);
        Assert.Equal(7, relaunched.GetData<int>("level"));
        Assert.Equal("ruby", relaunched.GetData<string>("name"));
        Assert.True(relaunched.GetData<bool>("vip"));
    }

    [Fact]
    public void SaveTextKeepsStringsCountsOpensAndRatedFlags()
    {
        module_savetext.save("player", "Ann");
        Assert.Equal("Ann", module_savetext.load("player"));
        // Each saveOpenAppTime adds one to the stored count, starting from nothing, so two calls
        // read back 1 and then 2.
        module_savetext.saveOpenAppTime();
        Assert.Equal(1, module_savetext.loadOpenAppTime());
        module_savetext.saveOpenAppTime();
        Assert.Equal(2, module_savetext.loadOpenAppTime());
        // loadRated gives 0 before any choice, 1 after saveRated and 2 after saveNeverRated, so
        // the later call overwrites the earlier rating.
        Assert.Equal(0, module_savetext.loadRated());
        module_savetext.saveRated();
        Assert.Equal(1, module_savetext.loadRated());
        module_savetext.saveNeverRated();
        Assert.Equal(2, module_savetext.loadRated());
    }

    [Fact]
    public void SceneNavigationLoadsScenesByEnumAndHoldsAsyncActivation()
    {
        var navigation = Add<SceneNavigationManager>("SceneNavigationManager");
        // Set before the first frame so the manager's setup already knows which scene name stands
        // for GameScene.Loading.
        navigation.m_sLoadingScene = "LoadingScene";
        Host.RunFrame(0.1f);
        // The asserts pin the enum-to-name mapping: GamePlay gives MainScene, Loading gives the
        // configured LoadingScene and Menu gives MenuScene; after the first load m_eLastScene
        // reads Menu.
        SceneNavigationManager.Instance.LoadScene(GameScene.GamePlay);
        Assert.Equal("MainScene", SceneManager.GetActiveScene().name);
        Assert.Equal(GameScene.Menu, navigation.m_eLastScene);
        navigation.LoadScene(GameScene.Loading);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);

        AsyncOperation operation = navigation.LoadSceneAsync(GameScene.Menu);
        // Three frames pass without a scene change because SceneManager.Update loads only
        // operations whose allowSceneActivation is true; once it is set, one more frame loads
        // MenuScene.
        Frames(3);
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        operation.allowSceneActivation = true;
        Host.RunFrame(0.1f);
        Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
        // The manager must still exist after a Single load, which destroys every root object not
        // marked to be kept on load.
        Assert.True(navigation != null);
    }

    [Fact]
    public void RateDialogFreezesTimeStoresNeverAndOpensTheStore()
    {
        GameObject dialog = Make("RateDialog");
        // The dialog is inactive while its component is added, so the activation that follows is
        // what sets timeScale to 0.
        dialog.SetActive(false);
        var rate = dialog.AddComponent<MenuRateManager>();
        dialog.SetActive(true);
        Assert.Equal(0f, Time.timeScale);
        rate.OnClickBtnYes();
        // Yes opens the app's Play Store page; Close then sets time running again.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.jewel.tests", Output);
        rate.OnClickBtnClose();
        Assert.Equal(1f, Time.timeScale);

        dialog.SetActive(true);
        // Never stores SetNerverRate = 1, hides the dialog and restores timeScale 1 in one call.
        rate.OnClickBtnNerver();
        Assert.Equal(1, PlayerPrefs.GetInt("SetNerverRate"));
        Assert.False(dialog.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RateLinkOpensThePlayStoreOrTheAppStoreOnIPhone()
    {
        var rate = Add<RateManager>("RateManager");
        // The iOS id must be set before the first frame; the Play Store link is used until
        // Application.platform becomes IPhonePlayer, after which the same call builds the App
        // Store link from id 123.
        rate.m_sIOSAppID = "123";
        Host.RunFrame(0.1f);
        RateManager.Instance.OpenRateLink();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.jewel.tests", Output);
        Application.platform = RuntimePlatform.IPhonePlayer;
        rate.OpenRateLink();
        Assert.Contains("OpenURL itms-apps://itunes.apple.com/app/id123", Output);
    }

    [Fact]
    public void InGameMessageAddsOneMessageWithItsTextPerCall()
    {
        GameObject prefab = Make("Message");
        prefab.AddComponent<TextMeshProUGUI>();
        prefab.AddComponent<Message>();
        var messages = Add<InGameMessage>("InGameMessage");
        messages.prefabMsg = prefab;
        messages.objMsgContainer = Make("Container");
        Host.RunFrame(0.1f);
        // Each call adds one copy of the prefab under the container, in call order, so child 0
        // holds the first text and child 1 the second.
        InGameMessage.instance.ShowMessage("Combo!");
        InGameMessage.instance.ShowMessage("Great");
        Transform container = messages.objMsgContainer.transform;
        Assert.Equal(2, container.childCount);
        Assert.Equal("Combo!", container.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Assert.Equal("Great", container.GetChild(1).GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void DemoCrossPromotionLoadsAfterTenScaledSeconds()
    {
        Add<DemoCrossPromotion>("DemoCrossPromotion");
        // Twenty one-second frames with timeScale 0 add nothing; counted from after the first
        // frame, nine scaled seconds are not enough and the tenth loads DemoCrossPromotion2.
        Host.RunFrame(1f);
        Time.timeScale = 0f;
        Frames(20, 1f);
        Time.timeScale = 1f;
        Frames(9, 1f);
        Assert.NotEqual("DemoCrossPromotion2", SceneManager.GetActiveScene().name);
        Host.RunFrame(1f);
        Assert.Equal("DemoCrossPromotion2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TestSceneLoadsPlaySceneOnStart()
    {
        Add<TestScene>("TestScene");
        Host.RunFrame(0.1f);
        Assert.Equal("PlayScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TestFmodSoundStartsItsEventOnStart()
    {
        Add<TestFmodSound>("TestFmodSound");
        Host.RunFrame(0.1f);
        Assert.Contains("FMOD event event:/star1 started", Output);
    }
}
