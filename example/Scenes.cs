/*
 * Builds the Title and Game scenes as object trees in code and registers a builder for each under
 * its name. Make creates each object with a RectTransform and the wanted component. Table loads
 * sheet data into table objects, and OnClick attaches button actions. Fill gives each component's
 * still-unset engine-object fields a new child, so it runs after the explicit assignments on that
 * component. BuildGame creates the chart before the managers, builds and wires every view and
 * dialog, and deactivates the panels that start hidden only at the end.
 */
using System;
using System.Reflection;
using Google2u;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds the Title and Game scenes in code, as the Unity scenes held them: the objects, their
/// fields, the sheet tables and the button wiring.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Title's Start button leads to "Game", and the Game scene's SceneChanger is set to
        // "Title", so both names used by the changers are registered here.
        Host.RegisterScene("Title", BuildTitle);
        Host.RegisterScene("Game", BuildGame);
    }

    public static void BuildTitle()
    {
        // A null parent makes the object a root of the scene.
        Transform canvas = Make<RectTransform>("Canvas", null);
        Make<Text>("_TitleText", canvas).text = "코인 거래 타이쿤";
        Make<LanguageSelect>("LanguageSelect", canvas);

        SceneChanger changer = Make<SceneChanger>("SceneChanger", canvas);
        // The target is "Game", one of the two names given to Host in Register.
        changer._NextSceneName = "Game";
        OpenWebURL link = Make<OpenWebURL>("OpenWebURL", canvas);
        link._URL = "https://example.com/";

        // Start and Link call methods on the components made just above, after their fields have
        // been set.
        OnClick(Make<Button>("Start", canvas), changer.SceneChange);
        OnClick(Make<Button>("Link", canvas), link.OnClickURL);
    }

    public static void BuildGame()
    {
        Transform canvas = Make<RectTransform>("Canvas", null);
        Transform tables = Make<Transform>("Tables", null);
        Transform managers = Make<Transform>("Managers", null);

        // The chart comes first, so its Awake runs before PlayManager's.
        Camera camera = Make<Camera>("Main Camera", null);
        // Placed at z = -10 on the axis, off the z = 0 plane.
        camera.transform.position = new Vector3(0f, 0f, -10f);
        Transform topPoint = Make<Transform>("TopPoint", null);
        Transform lowPoint = Make<Transform>("LowPoint", null);
        ChartResolution resolution = Make<ChartResolution>("ChartResolution", null);
        resolution._ChartTopPoint = topPoint;
        resolution._ChartLowPoint = lowPoint;
        resolution._TopLow_3_4 = new Vector2(2.2f, -0.6f);
        resolution._TopLow_2_3 = new Vector2(2.5f, -0.8f);
        resolution._TopLow_10_16 = new Vector2(2.8f, -1.0f);
        resolution._TopLow_3_5 = new Vector2(3.0f, -1.1f);
        resolution._TopLow_9_16 = new Vector2(3.4f, -1.3f);
        ChartRenderer chart = Make<ChartRenderer>("Chart", null);
        chart._ChartCamera = camera;
        chart._TopPoint = topPoint;
        chart._LowPoint = lowPoint;
        // Each of the three chart points is a child of the chart, carrying a TextMeshPro made in
        // MakeChartPoint.
        chart._ChartMaxPoint = MakeChartPoint("_ChartMaxPoint", chart.transform);
        chart._ChartCurPoint = MakeChartPoint("_ChartCurPoint", chart.transform);
        chart._ChartMinPoint = MakeChartPoint("_ChartMinPoint", chart.transform);
        // Fill runs after the explicit fields are assigned, so only the chart fields still unset
        // get placeholder children.
        Fill(chart, chart.transform);

        PlayerData player = Make<PlayerData>("PlayerData", managers);
        PlayManager play = Make<PlayManager>("PlayManager", managers);
        EventManager events = Make<EventManager>("EventManager", managers);
        FacilityManager facilities = Make<FacilityManager>("FacilityManager", managers);
        AssetManagementManager assets = Make<AssetManagementManager>("AssetManagementManager", managers);
        UIManager ui = Make<UIManager>("UIManager", managers);
        SoundManager sound = Make<SoundManager>("SoundManager", managers);
        SceneChanger changer = Make<SceneChanger>("SceneChanger", managers);
        changer._NextSceneName = "Title";
        Fill(sound, sound.transform);

        // Each Table call makes a "<Type>Table" object under Tables and reads Data/<Type>.tsv. A
        // missing file throws from File.ReadAllLines and stops the build.
        play._tbCoinList = Table<CoinList>(tables);
        play._tbCoinDetails = Table<CoinDetails>(tables);
        play._Chart = chart;
        events._tbStaticEvents = Table<StaticEvents>(tables);
        events._tbDynamicEvents = Table<DynamicEvents>(tables);
        facilities._tbCommunity = Table<Facility_Community>(tables);
        facilities._tbCreditRating = Table<Facility_CreditRating>(tables);
        facilities._tbTradingBot = Table<Facility_TradingBot>(tables);
        facilities._tbMining = Table<Facility_Mining>(tables);
        facilities._tbMiningSub = Table<MiningSub>(tables);
        facilities._tbPower = Table<Facility_Power>(tables);
        assets._tbHouse = Table<House>(tables);

        // Status bar
        Transform status = Make<RectTransform>("StatusBar", canvas);
        // The Reward and Reset buttons are stored now but wired further down, once the reward
        // dialog and the goToTitle action exist.
        ui._UIRewardBtn = Make<Button>("Reward", status);
        ui._UIResetButton = Make<Button>("Reset", status);
        // Help is wired to the story's tutorial after the story panel is built.
        Button help = Make<Button>("Help", status);
        OnClick(Make<Button>("BgmOn", status), () => sound.BGMOnOff(true));
        OnClick(Make<Button>("BgmOff", status), () => sound.BGMOnOff(false));
        OnClick(Make<Button>("SfxOn", status), () => sound.SFXOnOff(true));
        OnClick(Make<Button>("SfxOff", status), () => sound.SFXOnOff(false));
        OnClick(Make<Button>("AddCash", status), player.AddCash);
        ui._UITotalProperty = Make<Text>("_UITotalProperty", status);
        ui._UIProfit = Make<Text>("_UIProfit", status);
        ui._UIProfitPercentage = Make<Text>("_UIProfitPercentage", status);
        ui._UIDay = Make<Text>("_UIDay", status);
        // _UICaution is stored as a bare GameObject with no component beyond its RectTransform.
        ui._UICaution = Make<RectTransform>("_UICaution", status).gameObject;
        ui._UITime = Make<Text>("_UITime", status);
        ui._UIRewardBtnTime = Make<Text>("_UIRewardBtnTime", status);
        ui._UIRewardBtnText = Make<Text>("_UIRewardBtnText", status);
        ui._UIResetLock = Make<RectTransform>("_UIResetLock", status).gameObject;

        // Tabs and views
        Transform tradeView = Make<RectTransform>("TradeView", canvas);
        Transform facilityView = Make<RectTransform>("FacilityView", canvas);
        Transform assetView = Make<RectTransform>("AssetView", canvas);
        Transform[] views = { tradeView, facilityView, assetView };
        string[] tabs = { "TradeTab", "FacilityTab", "AssetTab" };
        // `view` is declared inside the loop, so each tab's handler keeps its own view rather than
        // the last one.
        for (int i = 0; i < views.Length; i++)
        {
            Transform view = views[i];
            OnClick(Make<Button>(tabs[i], canvas), () =>
            {
                // Exactly one view stays active: the one whose tab was clicked.
                foreach (Transform other in views) other.gameObject.SetActive(other == view);
                // The chart is shown only on the trade view, and the facility panel is closed
                // whenever another view is chosen.
                if (view == tradeView) chart.TurnOnChart(); else chart.TurnOffChart();
                if (view != facilityView) facilities.TurnOffFacilityPanel();
                sound.PlayMenuButtonSound();
            });
        }
        // Only the trade view starts visible.
        facilityView.gameObject.SetActive(false);
        assetView.gameObject.SetActive(false);

        BuildTrade(tradeView, player, play, ui);
        BuildFacilities(facilityView, facilities, play);
        BuildAssets(assetView, assets);

        // Dialogs
        Transform rewardDialog = Make<RectTransform>("RewardDialog", canvas);
        ui._UIRewardPriceText = Make<Text>("_UIRewardPriceText", rewardDialog);
        // The dialog is hidden right after ShowAd is called.
        OnClick(Make<Button>("WatchAd", rewardDialog), () => { play.ShowAd(); rewardDialog.gameObject.SetActive(false); });
        OnClick(Make<Button>("RewardClose", rewardDialog), () => rewardDialog.gameObject.SetActive(false));
        OnClick(ui._UIRewardBtn, () => rewardDialog.gameObject.SetActive(true));

        ui._UIUnpause = Make<RectTransform>("_UIUnpause", canvas).gameObject;
        Make<Text>("_UnpauseText", ui._UIUnpause.transform).text = "일시 정지";
        // Continue both resumes play and hides the pause box. QuitNo below does the same two steps
        // in the opposite order.
        OnClick(Make<Button>("Continue", ui._UIUnpause.transform), () => { play.Unpause(); ui._UIUnpause.SetActive(false); });

        ui._UIQuit = Make<RectTransform>("_UIQuit", canvas).gameObject;
        Make<Text>("_QuitText", ui._UIQuit.transform).text = "저장하고 종료하시겠습니까?";
        OnClick(Make<Button>("QuitYes", ui._UIQuit.transform), play.Quit);
        OnClick(Make<Button>("QuitNo", ui._UIQuit.transform), () => { ui._UIQuit.SetActive(false); play.Unpause(); });

        // Stories
        StoryBoard story = Make<StoryBoard>("StoryPanel", canvas);
        play._StoryBoard = story;
        story._tbStory_Tutorial = Table<Story_Tutorial>(tables);
        story._tbStory_Stage_01 = Table<Story_Stage_01>(tables);
        story._tbStory_Stage_02 = Table<Story_Stage_02>(tables);
        story._tbStory_GameOver = Table<Story_GameOver>(tables);
        // One sprite per tutorial row, so this must follow the table load above. For example, 5
        // rows give tutorial_1 to tutorial_5.
        story._TutorialSprite = new Sprite[story._tbStory_Tutorial.Rows.Count];
        for (int i = 0; i < story._TutorialSprite.Length; i++) story._TutorialSprite[i] = new Sprite { name = "tutorial_" + (i + 1) };
        // The background object carries both a BlurController and an Image.
        Make<BlurController>("StoryBackground", story.transform).gameObject.AddComponent<Image>();
        story._StoryText = Make<Text>("_StoryText", story.transform);
        OnClick(Make<Button>("StoryNext", story.transform), story.OnClickStory);
        OnClick(Make<Button>("StorySkip", story.transform), story.TurnOffStory);
        story._Tutorial = Make<RectTransform>("_Tutorial", canvas).gameObject;
        story._TutorialText = Make<Text>("_TutorialText", story._Tutorial.transform);
        story._TutorialImage = Make<Image>("_TutorialImage", story._Tutorial.transform);
        // The tutorial's Next and Skip buttons call the same story methods as the story panel's
        // buttons.
        OnClick(Make<Button>("TutorialNext", story._Tutorial.transform), story.OnClickStory);
        OnClick(Make<Button>("TutorialSkip", story._Tutorial.transform), story.TurnOffStory);
        OnClick(help, story.OnClickTutorial);
        story._GameOverBox = Make<RectTransform>("_GameOverBox", canvas).gameObject;
        story._GameOverInBox = Make<RectTransform>("_GameOverInBox", story._GameOverBox.transform).gameObject;
        story._GameOverGoToTitle = Make<RectTransform>("_GameOverGoToTitle", story._GameOverBox.transform).gameObject;
        ui._UIGameOverRewardPriceText = Make<Text>("_UIGameOverRewardPriceText", story._GameOverInBox.transform);
        OnClick(Make<Button>("GameOverWatchAd", story._GameOverInBox.transform), () => { play.ShowAd(); story._GameOverBox.SetActive(false); });
        // Giving up swaps the inner box for the go-to-title box inside the still-visible game-over
        // box.
        OnClick(Make<Button>("GameOverGiveUp", story._GameOverInBox.transform), () => { story._GameOverInBox.SetActive(false); story._GameOverGoToTitle.SetActive(true); });
        // Shared by GoToTitle and Reset: play.OnGoToTitle runs before the scene change.
        Action goToTitle = () => { play.OnGoToTitle(); changer.SceneChange(); };
        OnClick(Make<Button>("GoToTitle", story._GameOverGoToTitle.transform), goToTitle);
        OnClick(ui._UIResetButton, goToTitle);
        // Any story fields still unset get placeholder children under the game-over box.
        Fill(story, story._GameOverBox.transform);
        // Any UIManager fields not assigned above get placeholders under the trade view.
        Fill(ui, tradeView);

        // Everything is created active and wired first, then hidden here, so none of these
        // objects' texts show until something activates them.
        foreach (GameObject hidden in new[] { story.gameObject, story._Tutorial, story._GameOverBox, story._GameOverGoToTitle, rewardDialog.gameObject, ui._UIUnpause, ui._UIQuit })
            hidden.SetActive(false);
    }

    private static void BuildTrade(Transform view, PlayerData player, PlayManager play, UIManager ui)
    {
        // Six coin slots. Slot i becomes holding i, with the BaseCoin on the same object as its
        // list entry.
        player._CoinHoldings = new BaseCoin[6];
        for (int i = 0; i < player._CoinHoldings.Length; i++)
        {
            UICoinContent content = Make<UICoinContent>("Coin" + i, view);
            // The button sits on the slot's own object, so a click anywhere on the entry selects
            // it.
            content._CoinButton = content.gameObject.AddComponent<Button>();
            Fill(content, content.transform);
            BaseCoin coin = content.gameObject.AddComponent<BaseCoin>();
            coin._UICoinContent = content;
            coin._UpColor = new Color(0.9f, 0.2f, 0.2f);
            coin._DrawColor = new Color(1f, 1f, 1f);
            coin._DownColor = new Color(0.2f, 0.4f, 0.9f);
            player._CoinHoldings[i] = coin;
            // Only slot 0 starts with its focus image shown.
            content._FocusImage.gameObject.SetActive(i == 0);
            content._LockImage.gameObject.SetActive(false);
            content._PurchasePrice.gameObject.SetActive(false);
            content._DontBuyYet.text = "미보유";
            // The entry updates its own focus first, then PlayManager is told which coin is in
            // focus.
            OnClick(content._CoinButton, () => { content.OnClickCoinContent(); play.SetFocusCoin(coin); });
        }

        string[] ratios = { "Ratio25", "Ratio50", "Ratio75", "Ratio100" };
        ui._UITradeRatio = new Toggle[ratios.Length];
        for (int i = 0; i < ratios.Length; i++)
        {
            Toggle toggle = Make<Toggle>(ratios[i], view);
            ui._UITradeRatio[i] = toggle;
            // Turning one ratio on turns every other one off. Those switched off fire this
            // listener with false, which does nothing, so there is no loop. Turning the current
            // one off leaves none selected.
            toggle.onValueChanged.AddListener(on =>
            {
                if (on) foreach (Toggle other in ui._UITradeRatio) if (other != toggle) other.isOn = false;
            });
        }
        // The TradeManager is looked up only on click. Singleton finds one in the scene or, if
        // there is none, creates it on a new object.
        OnClick(Make<Button>("Buy", view), () => Singleton<TradeManager>.Instance.BuyCoin());
        OnClick(Make<Button>("Sell", view), () => Singleton<TradeManager>.Instance.SellCoin());
    }

    private static void BuildFacilities(Transform view, FacilityManager facilities, PlayManager play)
    {
        // The facility behaviours live under a root named "Facilities"; their list entries and
        // panels go under the view.
        Transform owners = Make<Transform>("Facilities", null);
        Community community = Facility<Community>("Community", owners, view);
        community._UICommunity = Panel<UICommunity>(community, view);
        community._UICommunity._UpgradeButton = Make<Button>("CommunityUpgrade", community._FacilityPanel.transform);
        // Ten news slots, News0 to News9, all on the community panel.
        community._UICommunity._NewsSlotTextArray = new Text[10];
        for (int i = 0; i < 10; i++) community._UICommunity._NewsSlotTextArray[i] = Make<Text>("News" + i, community._FacilityPanel.transform);
        // The new-news mark sits on the list entry rather than the panel and starts hidden.
        community._UICommunity._NewNewsMark = Make<RectTransform>("_NewNewsMark", community._UIFacilityContent.transform).gameObject;
        community._UICommunity._NewNewsMark.SetActive(false);
        Fill(community._UICommunity, community._FacilityPanel.transform);

        CreditRating creditRating = Facility<CreditRating>("CreditRating", owners, view);
        creditRating._UICreditRating = Panel<UICreditRating>(creditRating, view);
        creditRating._UICreditRating._UpgradeButton = Make<Button>("CreditRatingUpgrade", creditRating._FacilityPanel.transform);
        Fill(creditRating._UICreditRating, creditRating._FacilityPanel.transform);

        TradingBot tradingBot = Facility<TradingBot>("TradingBot", owners, view);
        tradingBot._UITradingBot = Panel<UITradingBot>(tradingBot, view);
        tradingBot._UITradingBot._UpgradeButton = Make<Button>("TradingBotUpgrade", tradingBot._FacilityPanel.transform);
        tradingBot._UITradingBot._StartButton = Make<Button>("TradingBotStart", tradingBot._FacilityPanel.transform);
        OnClick(tradingBot._UITradingBot._StartButton, tradingBot.TradingBotStart);
        Fill(tradingBot._UITradingBot, tradingBot._FacilityPanel.transform);

        Mining mining = Facility<Mining>("Mining", owners, view);
        UIMining uiMining = mining._UIMining = Panel<UIMining>(mining, view);
        Transform miningPanel = mining._FacilityPanel.transform;
        uiMining._UpgradeButton = Make<Button>("MiningUpgrade", miningPanel);
        uiMining._MiningPurchaseGCButton = Make<Button>("MiningPurchaseGC", miningPanel);
        uiMining._MiningStartButton = Make<Button>("MiningStart", miningPanel);
        OnClick(uiMining._MiningPurchaseGCButton, mining.OnCilckPurchaseGC);
        uiMining._MiningWaitingLampColor = new Color(1f, 0.8f, 0.2f);
        uiMining._MiningInServiceLampColor = new Color(0.2f, 0.8f, 0.2f);
        uiMining._MiningCompleteLampColor = new Color(0.2f, 0.5f, 1f);
        uiMining._MiningNotYetPurchaseLampColor = new Color(0.4f, 0.4f, 0.4f);
        // Five mining slots. Slot i shows its display number i + 1 in its name text.
        uiMining._MiningFacilities = new UIMiningFacility[5];
        for (int i = 0; i < uiMining._MiningFacilities.Length; i++)
        {
            UIMiningFacility slot = Make<UIMiningFacility>("MiningSlot" + i, miningPanel);
            slot._Mining = mining;
            slot._UIMining = uiMining;
            slot._MiningFacilityButton = slot.gameObject.AddComponent<Button>();
            Fill(slot, slot.transform);
            slot._MiningFacilityName.text = string.Format("채굴기 {0}", i + 1);
            OnClick(slot._MiningFacilityButton, slot.OnClickMiningFacility);
            uiMining._MiningFacilities[i] = slot;
        }
        // Six mining coin entries, with entry 0 starting in focus.
        uiMining._MiningCoin = new UIMiningCoin[6];
        for (int i = 0; i < uiMining._MiningCoin.Length; i++)
        {
            UIMiningCoin coin = Make<UIMiningCoin>("MiningCoin" + i, miningPanel);
            coin._Mining = mining;
            coin._UIMining = uiMining;
            coin._CoinButton = coin.gameObject.AddComponent<Button>();
            Fill(coin, coin.transform);
            coin._FocusImage.gameObject.SetActive(i == 0);
            OnClick(coin._CoinButton, coin.OnClickMiningCoin);
            uiMining._MiningCoin[i] = coin;
        }
        // Filled last, so only the mining panel fields not set above get placeholders.
        Fill(uiMining, miningPanel);

        Power power = Facility<Power>("Power", owners, view);
        power._UIPower = Panel<UIPower>(power, view);
        power._UIPower._UpgradeButton = Make<Button>("PowerUpgrade", power._FacilityPanel.transform);
        Fill(power._UIPower, power._FacilityPanel.transform);

        // Order matters: index i here must match index i in the upgrade button and label arrays
        // below, for example index 3 is mining.
        facilities._Facilities = new BaseFacility[] { community, creditRating, tradingBot, mining, power };
        Button[] upgrades = { community._UICommunity._UpgradeButton, creditRating._UICreditRating._UpgradeButton,
            tradingBot._UITradingBot._UpgradeButton, uiMining._UpgradeButton, power._UIPower._UpgradeButton };
        foreach (Text label in new[] { community._UICommunity._UpgradeButtonText, creditRating._UICreditRating._UpgradeButtonText,
            tradingBot._UITradingBot._UpgradeButtonText, uiMining._UpgradeButtonText, power._UIPower._UpgradeButtonText })
            label.text = "업그레이드";
        for (int i = 0; i < upgrades.Length; i++)
        {
            BaseFacility target = facilities._Facilities[i];
            // The community entry starts focused.
            target._UIFacilityContent._FocusImage.gameObject.SetActive(target == community);
            // Clicking an entry focuses it, tells PlayManager and the facility, then opens the
            // facility panel.
            OnClick(target._UIFacilityContent.GetComponent<Button>(), () =>
            {
                target._UIFacilityContent.OnClickFacilityContent();
                play.SetFocusFacility(target);
                target.OnClickFacility();
                facilities.TurnOnFacilityPanel();
            });
            OnClick(upgrades[i], target.LevelUp);
            // All facility panels start hidden until an entry is clicked.
            target._FacilityPanel.SetActive(false);
        }
        // Opening the news room reads the news, so its new-news mark goes away.
        OnClick(community._UIFacilityContent.GetComponent<Button>(), () => community._UICommunity._NewNewsMark.SetActive(false));
    }

    private static void BuildAssets(Transform view, AssetManagementManager assets)
    {
        assets._UIBank = Make<UIBank>("BankPanel", view);
        Fill(assets._UIBank, assets._UIBank.transform);
        // Pays back 10,000,000 or 100,000,000, then refreshes the bank panel so it shows the new
        // amounts.
        OnClick(Make<Button>("PayBack10M", assets._UIBank.transform), () => { assets.PayMoneyBack(10000000); assets._UIBank.UIUpdate(); });
        OnClick(Make<Button>("PayBack100M", assets._UIBank.transform), () => { assets.PayMoneyBack(100000000); assets._UIBank.UIUpdate(); });

        assets._UIRealtor = Make<UIRealtor>("RealtorPanel", view);
        assets._UIRealtor._BuyButton = Make<Button>("HomeUp", assets._UIRealtor.transform);
        OnClick(assets._UIRealtor._BuyButton, () => { assets.HomeLevelUp(); assets._UIRealtor.SetUI(); });
        Fill(assets._UIRealtor, assets._UIRealtor.transform);

        assets._UIWeeklyReport = Make<UIWeeklyReport>("WeeklyReportPanel", view);
        Fill(assets._UIWeeklyReport, assets._UIWeeklyReport.transform);

        // panels, refresh and names are parallel by index: bank, realtor, weekly report.
        Component[] panels = { assets._UIBank, assets._UIRealtor, assets._UIWeeklyReport };
        Action[] refresh = { assets._UIBank.UIUpdate, assets._UIRealtor.SetUI, assets._UIWeeklyReport.SetValue };
        string[] names = { "Bank", "Realtor", "WeeklyReport" };
        assets._UIAssetManagementContent = new UIAssetManagementContent[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            UIAssetManagementContent content = assets._UIAssetManagementContent[i] = Make<UIAssetManagementContent>(names[i], view);
            Fill(content, content.transform);
            content._FocusImage.SetActive(false);
            Component panel = panels[i];
            Action update = refresh[i];
            OnClick(content.gameObject.AddComponent<Button>(), () =>
            {
                content.OnClickContent();
                // Only the chosen panel is shown, then its own refresh runs.
                foreach (Component other in panels) other.gameObject.SetActive(other == panel);
                update();
            });
            // All three panels, like all the entries' focus images, start hidden.
            panel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The behaviour goes under `owners`, and its clickable list entry, named
    /// "Facility_&lt;name&gt;", goes under the view.
    /// </summary>
    private static T Facility<T>(string name, Transform owners, Transform view) where T : BaseFacility
    {
        T facility = Make<T>(name, owners);
        UIFacilityContent content = facility._UIFacilityContent = Make<UIFacilityContent>("Facility_" + name, view);
        content.gameObject.AddComponent<Button>();
        Fill(content, content.transform);
        return facility;
    }

    private static T Panel<T>(BaseFacility facility, Transform view) where T : Component
    {
        // The name comes from the runtime type, so a Community facility gets "CommunityPanel".
        T panel = Make<T>(facility.GetType().Name + "Panel", view);
        facility._FacilityPanel = panel.gameObject;
        return panel;
    }

    private static ChartPoint MakeChartPoint(string name, Transform parent)
    {
        ChartPoint point = Make<ChartPoint>(name, parent);
        point._MyTransform = point.transform;
        point._Text = point.gameObject.AddComponent<TextMeshPro>();
        Fill(point, point.transform);
        return point;
    }

    /// <summary>
    /// Makes a "&lt;T&gt;Table" object under parent and fills it from T's data file.
    /// </summary>
    private static T Table<T>(Transform parent) where T : Google2uComponentBase =>
        TableLoader.Load(Make<T>(typeof(T).Name + "Table", parent));

    /// <summary>
    /// Listeners add up, so a button wired twice runs both actions in the order they were added.
    /// </summary>
    private static void OnClick(Button button, Action action) => button.onClick.AddListener(action);

    /// <summary>
    /// A new object under parent carrying a RectTransform and T.
    /// </summary>
    public static T Make<T>(string name, Transform parent) where T : Component
    {
        GameObject gameObject = new GameObject(name);
        // Every object gets a RectTransform. SetParent with false keeps the new object's local
        // position rather than its world position.
        gameObject.AddComponent<RectTransform>().SetParent(parent, false);
        // For Transform or RectTransform the object's own transform is returned instead of adding
        // a second component.
        return typeof(T) == typeof(RectTransform) || typeof(T) == typeof(Transform)
            ? (T)(Component)gameObject.transform
            : gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Gives every unset engine-object field of the component a new child named after the field.
    /// </summary>
    private static void Fill(Component component, Transform parent)
    {
        // Only public instance fields are considered; private and static fields are never filled.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Fields that already hold an engine object are left as they are.
            if (field.GetValue(component) is UnityEngine.Object existing && existing != null) continue;
            Type type = field.FieldType;
            // A GameObject or Transform field gets a new child, and an AudioMixer field gets a new
            // mixer outside the hierarchy. Any other Component type that is not a MonoBehaviour
            // gets a child carrying that component. All other field types stay unset.
            object value =
                type == typeof(GameObject) ? Make<RectTransform>(field.Name, parent).gameObject :
                type == typeof(Transform) ? Make<RectTransform>(field.Name, parent) :
                type == typeof(AudioMixer) ? new AudioMixer { name = field.Name } :
                typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type) ? MakeComponent(type, field.Name, parent) :
                null;
            if (value != null) field.SetValue(component, value);
        }
    }

    /// <summary>
    /// The component is added to a new child named after the field, which carries its own
    /// RectTransform.
    /// </summary>
    private static Component MakeComponent(Type type, string name, Transform parent) =>
        Make<RectTransform>(name, parent).gameObject.AddComponent(type);
}
