/*
 * Runs the game session. On start it copies each coin's table rows into the player's coin holdings
 * and initializes the event, facility and asset managers. It then either sets up a new game or
 * restores a save, and starts a repeating tick coroutine. Each unpaused tick checks the stage and
 * advances the in-game clock, rolling over days and weeks with weekly payments and a save. It then
 * advances facilities and coin prices and refreshes the UI and chart. A rewarded ad grants cash
 * and starts a wall-clock cooldown that drives the reward button.
 */
using System.Collections;													// Coroutine 함수
using System.Diagnostics;													// Timer 함수

using UnityEngine;
using Debug = UnityEngine.Debug;
using UnityEngine.UI;

using garlavio.ad;

using Google2u;

public class PlayManager : Singleton<PlayManager>
{
	// Inspector View
	
	[Header("Design Area")]

	public float _TickTimer = 0.1f;

	public float _GlobalFluctuatingPriceFactor = 1f;

	/// <summary>
	/// In-game minutes added to _Time per tick, also passed to trading bot and mining ticks; at 3,
	/// a 1440-minute day takes 480 ticks, which is 48 seconds at a 0.1-second tick.
	/// </summary>
	public int _TimeFlowFactor = 3;

	/// <summary>
	/// Seconds after the last save beyond which a loaded game may claim the ad reward at once; also
	/// the cooldown length after a claimed reward.
	/// </summary>
	public int _RewardWaitTime = 300;

	/// <summary>
	/// True while the ad reward may be claimed; cleared by a claim or a recent load, and set again
	/// when RewardCoolTime finishes.
	/// </summary>
	public bool _CanReward = true;

	/// <summary>
	/// Coin count taken from the coin list table's rows in Awake; the player's holdings array must
	/// have exactly this length.
	/// </summary>
	public int NumberOfCoin;

	public Google2u.CoinList _tbCoinList;
	public Google2u.CoinDetails _tbCoinDetails;

	public ChartRenderer _Chart;
	public StoryBoard _StoryBoard;

	// Global Variable

	[HideInInspector]
	public BaseCoin _FocusCoin;

	[HideInInspector]
	public BaseFacility _FocusFacility;

	/// <summary>
	/// Table rows cached by coin position, filled in Awake so that index i matches
	/// _CoinHoldings[i].
	/// </summary>
	[HideInInspector]
	public CoinListRow[] _LoadedCoinList;
	[HideInInspector]
	public CoinDetailsRow[] _LoadedCoinDetails;

	private BaseCoin _TempBaseCoin;

	private Coroutine _TickCoroutine;

	public Stopwatch _RewardStopwatch;
	private Coroutine _RewardCoolTime;

	/// <summary>
	/// Cleared before each day's news and event calls and checked after them; the notice sound
	/// plays only if it turned true during those calls.
	/// </summary>
	public bool _IsNewNews;

	/// <summary>
	/// While true, GameTick only waits, so game time, prices and facilities stand still; the reward
	/// cooldown keeps running because it measures wall-clock time.
	/// </summary>
	public bool _Pause;

	/// <summary>
	/// Wall-clock time elapsed in the running reward cooldown, reset to zero when the cooldown
	/// ends.
	/// </summary>
	public System.TimeSpan _RewardTimeSpan;
	// Length in seconds of the cooldown that _RewardTimeSpan counts toward.
	public int _RewardCoolTimeLength;
	/// <summary>
	/// Time between the stored save time and the moment LoadData ran.
	/// </summary>
	public System.TimeSpan _FromSaveTimeSpan;

	/// <summary>
	/// Cash added by a completed rewarded ad; set to 0 in Awake.
	/// </summary>
	[HideInInspector]
	public long _RewardPrice;

	private void Awake()
	{
		// The player stops updating while the app lacks focus, so no ticks advance then.
		Application.runInBackground = false;

		_Pause = false;

		// Stage starts at 1 and is overwritten by LoadData when a save is restored.
		Singleton<PlayerData>.Instance._Stage = 1;

		_RewardStopwatch = new Stopwatch();
		
		NumberOfCoin = _tbCoinList.Rows.Count;

		// A length mismatch, or a null holding below, ends Awake after logging, before the
		// managers initialize and before GameTick starts, so the game gets no ticks.
		if (Singleton<PlayerData>.Instance._CoinHoldings.Length != NumberOfCoin)
		{
			Debug.Log("FATAL ERROR: Inaccurate NumberOfCoin");
			return;
		}

		_LoadedCoinList = new CoinListRow[NumberOfCoin];
		_LoadedCoinDetails = new CoinDetailsRow[NumberOfCoin];

		for (int i = 0; i < NumberOfCoin; ++i)
		{
			// Row ids are obtained by casting the position, so the tables' row order must follow
			// coin order.
			_LoadedCoinList[i] = _tbCoinList.GetRow((CoinList.rowIds)i);
			_LoadedCoinDetails[i] = _tbCoinDetails.GetRow((CoinDetails.rowIds)i);

			_TempBaseCoin = Singleton<PlayerData>.Instance._CoinHoldings[i];

			if(_TempBaseCoin == null)
			{
				Debug.Log("FATAL ERROR: _CoinHoldings Element is NULL");
				return;
			}

			// Static coin data comes from the tables on every launch, not from a save.
			_TempBaseCoin._CoinIndex = _LoadedCoinList[i]._Index;
			_TempBaseCoin._CoinLock = _LoadedCoinList[i]._Lock;
			_TempBaseCoin._CoinName = _LoadedCoinList[i]._Name;
			_TempBaseCoin._CoinCode = _LoadedCoinList[i]._Code;
			_TempBaseCoin._CoinIconName = _LoadedCoinList[i]._IconName;
			
			_TempBaseCoin._BasePrice = _LoadedCoinDetails[i]._BasePrice;

			_TempBaseCoin._BaseRangeMin = (long)(_TempBaseCoin._BasePrice * (1f - _LoadedCoinDetails[i]._BaseRange[0] * (-0.01f)));
			// Upper bounds scale the base price by the row's percentage: a base price of 1000 with
			// a range value of 10 gives 1100.
			_TempBaseCoin._BaseRangeMax = (long)(_TempBaseCoin._BasePrice * (1f + _LoadedCoinDetails[i]._BaseRange[1] * 0.01f));
			_TempBaseCoin._ExtRangeMin = (long)(_TempBaseCoin._BasePrice * (1f - _LoadedCoinDetails[i]._ExtRange[0] * (-0.01f)));
			_TempBaseCoin._ExtRangeMax = (long)(_TempBaseCoin._BasePrice * (1f + _LoadedCoinDetails[i]._ExtRange[1] * 0.01f));

			_TempBaseCoin._Rate_1 = _LoadedCoinDetails[i]._Rate1;
			_TempBaseCoin._Rate_3 = _LoadedCoinDetails[i]._Rate3;
			_TempBaseCoin._Rate_7 = _LoadedCoinDetails[i]._Rate7;
			_TempBaseCoin._Rate_15 = _LoadedCoinDetails[i]._Rate15;

			_TempBaseCoin._MiningCount = _LoadedCoinDetails[i]._MiningCount;

			// Stored as fractions, so a table value of 10 becomes 0.1.
			_TempBaseCoin._BaseRangePercentage = _LoadedCoinDetails[i]._BaseRange[1] * 0.01f;
			_TempBaseCoin._ExtRangePercentage = _LoadedCoinDetails[i]._ExtRange[1] * 0.01f;

			// Initialize and SetUI run only after every field above is filled.
			_TempBaseCoin.Initialize();

			_TempBaseCoin.SetUI();
		}

		// Managers initialize after every coin holding is filled; then each facility runs
		// Initialize, SetPrice, SetValue and SetUI in that order.
		Singleton<EventManager>.Instance.Initialize();

		Singleton<FacilityManager>.Instance.Initialize();
		Singleton<AssetManagementManager>.Instance.Initialize();

		for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
		{
			Singleton<FacilityManager>.Instance._Facilities[i].Initialize();
			Singleton<FacilityManager>.Instance._Facilities[i].SetPrice();
			Singleton<FacilityManager>.Instance._Facilities[i].SetValue();
			Singleton<FacilityManager>.Instance._Facilities[i].SetUI();
		}

		// Focus defaults to the first coin and first facility, and trade ratio toggle 3, the
		// all-in choice in TradeManager, starts selected.
		_FocusCoin = Singleton<PlayerData>.Instance._CoinHoldings[0];
		_FocusFacility = Singleton<FacilityManager>.Instance._Facilities[0];

		Singleton<UIManager>.Instance._UITradeRatio[3].isOn = true;

		_RewardPrice = 0;
		Singleton<SoundManager>.Instance.PlayBackgroundSound();

		// A missing GameOver key or a true value starts a new game with the first-stage story,
		// while false, written by SaveData, restores the save. OnGoToTitle writes true, so going
		// to the title discards the save at the next start.
		if(ES2.Exists("GameOver"))
        {
			if(ES2.Load<bool>("GameOver"))
            {
				NewStartSetting();
				_StoryBoard.TurnOnStory(StoryBoard.eStory.Stage01);
			}
			else
            {
				LoadData();
			}
		}
		else
        {
			NewStartSetting();
			_StoryBoard.TurnOnStory(StoryBoard.eStory.Stage01);
		}

		// GameTick starts last, once state is either new or loaded.
		_TickCoroutine = StartCoroutine(GameTick());
	}

	private void Update()
    {
		// Escape pauses ticking and opens the quit panel.
		if(Input.GetKeyDown(KeyCode.Escape))
        {
			Pause();

			Singleton<UIManager>.Instance._UIQuit.SetActive(true);
        }
    }

	public void OnGoToTitle()
    {
		ES2.Save<bool>(true, "GameOver");
	}

	/// <summary>
	/// Week 1, day 0 and time 1440 mean the first tick rolls over straight to day 1; cash starts at
	/// 3,000,000.
	/// </summary>
	public void NewStartSetting()
    {
		Singleton<PlayerData>.Instance._Weeks = 1;
		Singleton<PlayerData>.Instance._Days = 0;
		Singleton<PlayerData>.Instance._Time = 1440;
		Singleton<PlayerData>.Instance._Cash = 3000000;
	}

	/// <summary>
	/// Writes the session to ES2 and marks it as not over. Coins, events, facilities and the asset
	/// manager write their own data, while mining state and news use per-index keys such as
	/// MiningState_0 or NewsInfo_2_News. The save time written last is what LoadData uses for
	/// reward availability.
	/// </summary>
	public void SaveData()
    {
		// 게임 오버인지
		ES2.Save<bool>(false, "GameOver");

		// 시간 정보
		ES2.Save<long>(Singleton<PlayerData>.Instance._Weeks, "Weeks");
		ES2.Save<long>(Singleton<PlayerData>.Instance._Days, "Days");
		ES2.Save<long>(Singleton<PlayerData>.Instance._Time, "Time");

		// 플레이어 돈
		ES2.Save<long>(Singleton<PlayerData>.Instance._Cash, "Cash");

		// 플레이 스테이지
		ES2.Save<int>(Singleton<PlayerData>.Instance._Stage, "Stage");

		// 코인마다 보유량(수량)
		for (int i = 0; i < Singleton<PlayerData>.Instance._CoinHoldings.Length; ++i)
        {
			Singleton<PlayerData>.Instance._CoinHoldings[i].Save();
        }

		// 넘어가지 않는 이벤트 
		for (int i = 0; i < Singleton<EventManager>.Instance._EventInfoList.Count; ++i)
		{
			Singleton<EventManager>.Instance._EventInfoList[i].Save();
		}

		// 트레이딩 봇 틱
		ES2.Save<long>(Singleton<FacilityManager>.Instance._TradingTick, "TradingTick");
		ES2.Save<bool>(Singleton<FacilityManager>.Instance._CanTrading, "CanTrading");

		// 채굴 상태
		for (int i = 0; i < Singleton<FacilityManager>.Instance._MiningState.Length; ++i)
        {
			// The shared builder is emptied before each key so that text from the previous key
			// does not carry over.
			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("MiningState_");
			Global._StringBuilder.Append(i);
			ES2.Save<int>((int)Singleton<FacilityManager>.Instance._MiningState[i], Global._StringBuilder.ToString());

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("MiningTick_");
			Global._StringBuilder.Append(i);
			ES2.Save<long>(Singleton<FacilityManager>.Instance._MiningTick[i], Global._StringBuilder.ToString());

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NumberOfGC_");
			Global._StringBuilder.Append(i);
			ES2.Save<int>(Singleton<FacilityManager>.Instance._NumberOfGC[i], Global._StringBuilder.ToString());
		}

		// 이벤트 뉴스
		for (int i = 0; i < Singleton<FacilityManager>.Instance._NewsList.Count; ++i)
        {
			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NewsInfo_");
			Global._StringBuilder.Append(i);
			Global._StringBuilder.Append("_Index");
			ES2.Save<int>(Singleton<FacilityManager>.Instance._NewsList[i]._Index, 
				Global._StringBuilder.ToString());

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NewsInfo_");
			Global._StringBuilder.Append(i);
			Global._StringBuilder.Append("_News");
			ES2.Save<string>(Singleton<FacilityManager>.Instance._NewsList[i]._News,
				Global._StringBuilder.ToString());

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NewsInfo_");
			Global._StringBuilder.Append(i);
			Global._StringBuilder.Append("_isStatic");
			ES2.Save<bool>(Singleton<FacilityManager>.Instance._NewsList[i]._isStatic,
				Global._StringBuilder.ToString());

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NewsInfo_");
			Global._StringBuilder.Append(i);
			Global._StringBuilder.Append("_NewsLife");
			ES2.Save<int>(Singleton<FacilityManager>.Instance._NewsList[i]._NewsLife,
				Global._StringBuilder.ToString());
		}

		// 시설물 정보
		for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
        {
			Singleton<FacilityManager>.Instance._Facilities[i].Save();
        }

		// 총 자산
		Singleton<AssetManagementManager>.Instance.Save();

		// 설정 정보
		ES2.Save<bool>(Singleton<SettingManager>.Instance._IsBGMOn, "IsBGMOn");
		ES2.Save<bool>(Singleton<SettingManager>.Instance._IsSFXOn, "IsSFXOn");

		// 저장 시간
		ES2.Save<System.DateTime>(System.DateTime.Now, "SaveTime");
    }

	/// <summary>
	/// Reads back what SaveData wrote and expects those keys to exist. The exceptions are the
	/// per-index mining and news keys, which fall back to defaults or end the news list.
	/// </summary>
	public void LoadData()
    {
		// 시간 정보
		Singleton<PlayerData>.Instance._Weeks = ES2.Load<long>("Weeks");
		Singleton<PlayerData>.Instance._Days = ES2.Load<long>("Days");
		Singleton<PlayerData>.Instance._Time = ES2.Load<long>("Time");

		// 플레이어 돈
		Singleton<PlayerData>.Instance._Cash = ES2.Load<long>("Cash");

		// 플레이 스테이지
		Singleton<PlayerData>.Instance._Stage = ES2.Load<int>("Stage");

		// 코인마다 보유량(수량)
		for (int i = 0; i < Singleton<PlayerData>.Instance._CoinHoldings.Length; ++i)
		{
			Singleton<PlayerData>.Instance._CoinHoldings[i].Load();

			// Coins already held show their purchase price instead of the not-yet-bought label.
			if (Singleton<PlayerData>.Instance._CoinHoldings[i]._PlayerHoldings > 0L)
            {
				Singleton<PlayerData>.Instance._CoinHoldings[i]._UICoinContent._DontBuyYet.gameObject.SetActive(false);
				Singleton<PlayerData>.Instance._CoinHoldings[i]._UICoinContent._PurchasePrice.gameObject.SetActive(true);
			}
		}

		// 넘어가지 않는 이벤트 
		for (int i = 0; i < Singleton<EventManager>.Instance._EventInfoList.Count; ++i)
        {
			Singleton<EventManager>.Instance._EventInfoList[i].Load();
		}

		// 트레이딩 봇 틱
		Singleton<FacilityManager>.Instance._TradingTick = ES2.Load<long>("TradingTick");
		Singleton<FacilityManager>.Instance._CanTrading = ES2.Load<bool>("CanTrading");

		// 채굴 상태
		for (int i = 0; i < Singleton<FacilityManager>.Instance._MiningState.Length; ++i)
        {
			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("MiningState_");
			Global._StringBuilder.Append(i);
			
			// A missing mining key defaults to Wait, a tick of 0 and a count of 1.
			if(ES2.Exists(Global._StringBuilder.ToString()))
            {
				Singleton<FacilityManager>.Instance._MiningState[i] = (Mining.eState)ES2.Load<int>(Global._StringBuilder.ToString());
			}
			else
            {
				Singleton<FacilityManager>.Instance._MiningState[i] = Mining.eState.Wait;
			}

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("MiningTick_");
			Global._StringBuilder.Append(i);

			if (ES2.Exists(Global._StringBuilder.ToString()))
			{
				Singleton<FacilityManager>.Instance._MiningTick[i] = ES2.Load<long>(Global._StringBuilder.ToString());
			}
			else
			{
				Singleton<FacilityManager>.Instance._MiningTick[i] = 0;
			}

			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NumberOfGC_");
			Global._StringBuilder.Append(i);

			if (ES2.Exists(Global._StringBuilder.ToString()))
			{
				Singleton<FacilityManager>.Instance._NumberOfGC[i] = ES2.Load<int>(Global._StringBuilder.ToString());
			}
			else
			{
				Singleton<FacilityManager>.Instance._NumberOfGC[i] = 1;
			}
		}

		// 가장 최근 이벤트 10개
		Singleton<FacilityManager>.Instance._NewsList.Clear();

		for (int i = 0; i < 10; ++i)
		{
			Global._StringBuilder.Length = 0;
			Global._StringBuilder.Append("NewsInfo_");
			Global._StringBuilder.Append(i);
			Global._StringBuilder.Append("_Index");

			if (ES2.Exists(Global._StringBuilder.ToString()))
			{
				NewsInfo newInfo = new NewsInfo();
				newInfo._Index = ES2.Load<int>(Global._StringBuilder.ToString());

				Global._StringBuilder.Length = 0;
				Global._StringBuilder.Append("NewsInfo_");
				Global._StringBuilder.Append(i);
				Global._StringBuilder.Append("_News");
				newInfo._News = ES2.Load<string>(Global._StringBuilder.ToString());

				Global._StringBuilder.Length = 0;
				Global._StringBuilder.Append("NewsInfo_");
				Global._StringBuilder.Append(i);
				Global._StringBuilder.Append("_isStatic");
				newInfo._isStatic = ES2.Load<bool>(Global._StringBuilder.ToString());

				Global._StringBuilder.Length = 0;
				Global._StringBuilder.Append("NewsInfo_");
				Global._StringBuilder.Append(i);
				Global._StringBuilder.Append("_NewsLife");
				newInfo._NewsLife = ES2.Load<int>(Global._StringBuilder.ToString());

				Singleton<FacilityManager>.Instance._NewsList.Add(newInfo);
			}
			else
			{
				break;
			}
		}

		// 시설물 정보
		for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
		{
			Singleton<FacilityManager>.Instance._Facilities[i].Load();
		}

		// 총 자산
		Singleton<AssetManagementManager>.Instance.Load();

		// 설정 정보
		Singleton<SettingManager>.Instance._IsBGMOn = ES2.Load<bool>("IsBGMOn");
		Singleton<SettingManager>.Instance._IsSFXOn = ES2.Load<bool>("IsSFXOn");

		// Applies the loaded settings to the audio mixers.
		Singleton<SoundManager>.Instance.BGMOnOff(Singleton<SettingManager>.Instance._IsBGMOn);
		Singleton<SoundManager>.Instance.SFXOnOff(Singleton<SettingManager>.Instance._IsSFXOn);

		// More than _RewardWaitTime seconds since the save makes the reward available at once;
		// otherwise a 61-second cooldown starts, so a load 100 seconds after saving still waits 61
		// seconds.
		_FromSaveTimeSpan = (System.DateTime.Now - ES2.Load<System.DateTime>("SaveTime"));

		if (_FromSaveTimeSpan.TotalSeconds > _RewardWaitTime)
        { 
			_CanReward = true;
		}
		else
        {
			_CanReward = false;
			_RewardCoolTime = StartCoroutine(RewardCoolTime(61));
		}

		// NewsPlating runs only after the news list has been rebuilt.
		Singleton<FacilityManager>.Instance.NewsPlating();
	}

	public void Pause()
    {
		_Pause = true;
	}

	public void Unpause()
    {
		_Pause = false;
	}

	public void Quit()
    {
		// Saving first lets the next start resume this session.
		SaveData();
		Application.Quit();
	}

	/// <summary>
	/// Pauses play, shows the unpause control and stops music before the ad. On a reward it grants
	/// _RewardPrice, unpauses, hides the control, resumes music and starts the full cooldown.
	/// Otherwise only the music resumes, and the game stays paused with the unpause control
	/// showing.
	/// </summary>
	public void ShowAd()
    {
		Pause();
		Singleton<UIManager>.Instance._UIUnpause.gameObject.SetActive(true);
		Singleton<SoundManager>.Instance.StopBackgroundSound();
		Singleton<SoundManager>.Instance.StopGameOverSound();
		AdsMaster.ShowReward((reward) =>
		{
			if (reward)
			{
				_CanReward = false;
				Unpause();
				Singleton<PlayerData>.Instance._Cash += _RewardPrice;
				_RewardCoolTime = StartCoroutine(RewardCoolTime(_RewardWaitTime));
				Singleton<UIManager>.Instance._UIUnpause.gameObject.SetActive(false);
				Singleton<SoundManager>.Instance.PlayBackgroundSound();
			}
			else
			{
				Singleton<SoundManager>.Instance.PlayBackgroundSound();
			}
		});
	}

	public void SetFocusCoin(BaseCoin coin)
    {
		_FocusCoin = coin;
	}

	public void SetFocusFacility(BaseFacility facility)
    {
		_FocusFacility = facility;
	}

	/// <summary>
	/// Matches the table's coin index, not the array position; returns null when no coin has that
	/// index.
	/// </summary>
	public BaseCoin FindCoinWithIndex(int index)
    {
		for(int i = 0; i < Singleton<PlayerData>.Instance._CoinHoldings.Length; ++i)
        {
			if(Singleton<PlayerData>.Instance._CoinHoldings[i]._CoinIndex == index)
				return Singleton<PlayerData>.Instance._CoinHoldings[i];
		}

		return null;
	}

	/// <summary>
	/// Charges facility subscriptions, loan interest, rent and 1% of total property, but only if
	/// cash would stay above zero; otherwise cash drops to 0 and false tells GameTick the game is
	/// over. Rent then grows by 1% of the property recomputed after the deductions. Example: cash
	/// 1,000,000, subscriptions 100,000, interest 50,000, rent 20,000 and a steady property of
	/// 2,000,000 cost 190,000 and leave 810,000.
	/// </summary>
	public bool WeeklyPay()
    {
		long totalSubscriptionPrice = 0;

		for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
        {
			totalSubscriptionPrice += Singleton<FacilityManager>.Instance._Facilities[i]._CurrentFacilitySubscriptionPrice;
        }

		bool checkPossiblePay = (Singleton<PlayerData>.Instance._Cash - (totalSubscriptionPrice +
			Singleton<AssetManagementManager>.Instance._InterestOnALoan + 
			Singleton<AssetManagementManager>.Instance._Rent +
			(long)(Singleton<PlayerData>.Instance.GetTotalProperty()*0.01))) > 0;

		if(checkPossiblePay)
        {
			Singleton<PlayerData>.Instance._Cash -= totalSubscriptionPrice;
			Singleton<PlayerData>.Instance._Cash -= Singleton<AssetManagementManager>.Instance._InterestOnALoan;
			Singleton<PlayerData>.Instance._Cash -= Singleton<AssetManagementManager>.Instance._Rent;
			Singleton<PlayerData>.Instance._Cash -= (long)(Singleton<PlayerData>.Instance.GetTotalProperty() * 0.01);
			Singleton<AssetManagementManager>.Instance._Rent += (long)(Singleton<PlayerData>.Instance.GetTotalProperty() * 0.01);
		}
		else
        {
			Singleton<PlayerData>.Instance._Cash = 0;
		}

		return checkPossiblePay;
	}

	/// <summary>
	/// Once stage 1's loan reaches 0 or less, it shows the story, saves with stage 2 and then sets
	/// the stage-2 loan, so that save holds the asset state from before SetLoan.
	/// </summary>
	public void StageCheck()
	{
		if(Singleton<PlayerData>.Instance._Stage == 1 && Singleton<AssetManagementManager>.Instance._LoanAmount <= 0)
        {
			_StoryBoard.TurnOnStory(StoryBoard.eStory.Stage02);
			Singleton<PlayerData>.Instance._Stage = 2;
			SaveData();
			Singleton<AssetManagementManager>.Instance.SetLoan(Singleton<PlayerData>.Instance._Stage);
		}
	}

	/// <summary>
	/// Each pass ends by waiting _TickTimer seconds, a value read once here.
	/// </summary>
	IEnumerator GameTick()
	{
		WaitForSeconds wait = new WaitForSeconds(_TickTimer);
		bool weekly = false;

		while (true)
		{
			// Paused passes skip everything, including a pending weekly save, which then runs on
			// the first unpaused pass.
			if(_Pause)
            {
				yield return wait;
				continue;
            }

			StageCheck();

			// A week's save runs on the pass after its rollover, once StageCheck has run.
			if(weekly)
            {
				SaveData();
			}

			weekly = false;

			// _Time counts minutes; at 1440 or more the day rolls over and time restarts at 0.
			if (Singleton<PlayerData>.Instance._Time / 60 >= 24)
			{
				Singleton<PlayerData>.Instance._Time = 0;
				Singleton<PlayerData>.Instance._Days += 1;

				// A new week starts when Days - 1 reaches 7 times Weeks: with Weeks at 1, day 8
				// gives 7 / 7 = 1, so Weeks becomes 2 and payment is due, and the next is day 15.
				if((Singleton<PlayerData>.Instance._Days - 1) / 7 == Singleton<PlayerData>.Instance._Weeks)
                {
					Singleton<PlayerData>.Instance._Weeks += 1;
					// A failed payment shows the game-over story and sound, but the loop keeps
					// ticking.
					if (!WeeklyPay())
					{
						_StoryBoard.TurnOnStory(StoryBoard.eStory.GameOver);
						Singleton<SoundManager>.Instance.StopBackgroundSound();
						Singleton<SoundManager>.Instance.PlayGameOverSound();
					}

					Singleton<AssetManagementManager>.Instance.SetProfitPerWeek();

					Singleton<AssetManagementManager>.Instance._UIWeeklyReport.SetValue();

					weekly = true;
				}

				_IsNewNews = false;
				Singleton<FacilityManager>.Instance.NewsTick();
				Singleton<EventManager>.Instance.NewStaticEvent();
				Singleton<EventManager>.Instance.NewDynamicEvent();

				Singleton<FacilityManager>.Instance.NewsPlating();

				if (_IsNewNews)
				{
					Singleton<SoundManager>.Instance.PlayNoticeSound();
				}
			}

			// This work runs on every unpaused pass, whether or not the day rolled over: events,
			// then facilities, then coin prices, then UI.
			Singleton<EventManager>.Instance.EventTick();

			for (int i = 0; i < Singleton<FacilityManager>.Instance._Facilities.Length; ++i)
            {
				if(Singleton<FacilityManager>.Instance._Facilities[i] is TradingBot)
                {
					(Singleton<FacilityManager>.Instance._Facilities[i] as TradingBot).TradingBotTick(_TimeFlowFactor);
				}
				else if (Singleton<FacilityManager>.Instance._Facilities[i] is Mining)
				{
					(Singleton<FacilityManager>.Instance._Facilities[i] as Mining).MiningTick(_TimeFlowFactor);
				}
			}


			for (int i = 0; i < Singleton<PlayerData>.Instance._CoinHoldings.Length; ++i)
			{
				Singleton<PlayerData>.Instance._CoinHoldings[i].CalculatePrice();
			}

			Singleton<UIManager>.Instance.UpdateUIInfo();
			Singleton<UIManager>.Instance.UpdateBuySellInfo();

			// Time advances after the UI update, so the UI shows the time from before this tick's
			// step.
			Singleton<PlayerData>.Instance._Time += _TimeFlowFactor;
			_Chart.UpdateChart();

			yield return wait;
		}
	}

	/// <summary>
	/// Minutes and seconds left of the running reward cooldown, counting down from one second
	/// under its length and stopping at 00:00; for 300 it starts at 04:59 and for 61 at 01:00.
	/// </summary>
	public string GetRewardRemainingTime()
    {
		// After 125.4 seconds of a 300-second cooldown, 300 - 1 - 125 = 174 seconds, shown as
		// 02:54.
		int remainingSeconds = System.Math.Max(0, _RewardCoolTimeLength - 1 - (int)_RewardTimeSpan.TotalSeconds);
		return string.Format("{0:00}:{1:00}", remainingSeconds / 60, remainingSeconds % 60);
	}

	/// <summary>
	/// Measures wall-clock time from its start, so it keeps running during pause. Every 0.1 seconds
	/// it refreshes the disabled reward button's countdown. The length check comes after the wait,
	/// so the cooldown ends on the first check past time, then re-enables the button and sets
	/// _CanReward.
	/// </summary>
	IEnumerator RewardCoolTime(int time)
    {
		System.DateTime dt = System.DateTime.Now;
		_RewardCoolTimeLength = time;

		while (true)
		{
			_RewardTimeSpan = (System.DateTime.Now - dt);
			
			Singleton<UIManager>.Instance._UIRewardBtn.interactable = false;
			Singleton<UIManager>.Instance._UIRewardBtnTime.text = GetRewardRemainingTime();
			Singleton<UIManager>.Instance._UIRewardBtnText.text = "Remaining...";

			yield return new WaitForSeconds(0.1f);

			if (_RewardTimeSpan.TotalSeconds > time)
            {
				_RewardTimeSpan = System.TimeSpan.Zero;
				break;
			}
				
		}

		_CanReward = true;
		Singleton<UIManager>.Instance._UIRewardBtn.interactable = true;
		Singleton<UIManager>.Instance._UIRewardBtnTime.text = "NOW!";
		Singleton<UIManager>.Instance._UIRewardBtnText.text = "광고 보상 받기";
	}
}
