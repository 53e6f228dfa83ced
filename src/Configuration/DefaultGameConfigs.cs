/*
 * Builds the game's built-in default settings as static values. These cover which screens show
 * banners and the offerwall, rate-us and subscription timings, general and first-launch settings,
 * the common configuration assembled from them, and the advanced settings. They also cover the
 * per-game settings for the car picker, coin prices, level-finish rewards, mini-games and car
 * customization. Static field initializers run in declaration order, so each private field is
 * declared before the public value that uses it; moving common above them would leave it built
 * from nulls. fkrs is a method so callers can override the car-winning chance and the
 * guaranteed-win play counts while keeping everything else.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using Assets.Code.Currency;
using Assets.Code.GameType;
using Assets.Code.MiniGames;
using Assets.Code.Screens.enums;
using com.tinylabproductions.TLPGame.AdNetworks;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Extensions;
using com.tinylabproductions.TLPLib.Functional;

namespace Assets.Code.Configuration {
  public static class DefaultGameConfigs {
    private static readonly ImmutableHashSet<ScreensEnum> showBannerScreens = ImmutableHashSet.Create(
      ScreensEnum.Play,
      ScreensEnum.LevelFinished,
      ScreensEnum.CarSelect
    );

    private static readonly ShowOfferwallScreenOpts defaultShowOfferwallScreenOpts =
      new ShowOfferwallScreenOpts(new Dictionary<AdNetwork, ShowOfferwallScreenOpts.BanMode>());

    /// <summary>
    /// The Start, CarSelect and LevelFinished screens share one options instance with an empty ban
    /// map. Only ModSelect sets a ban mode, marking the REWARDED network as SDKHandled.
    /// </summary>
    private static readonly Dictionary<ScreensEnum, ShowOfferwallScreenOpts> showOfferwallScreens =
      new Dictionary<ScreensEnum, ShowOfferwallScreenOpts> {
        { ScreensEnum.Start, defaultShowOfferwallScreenOpts },
        { ScreensEnum.CarSelect, defaultShowOfferwallScreenOpts },
        { ScreensEnum.ModSelect, new ShowOfferwallScreenOpts(new Dictionary<AdNetwork, ShowOfferwallScreenOpts.BanMode>
        { { AdNetwork.REWARDED, ShowOfferwallScreenOpts.BanMode.SDKHandled } })},
        { ScreensEnum.LevelFinished, defaultShowOfferwallScreenOpts },
      };

    private static readonly RateUsData rateUs = new RateUsData(Duration.fromSeconds(120));
    private static readonly SubscriptionData subscription = new SubscriptionData(
      Duration.fromSeconds(25), false
    );
    private static readonly GeneralGameSettings generalGameSettings = new GeneralGameSettings(
      trafficExchangeEnabled: true,
      showBannerScreens: showBannerScreens,
      showOfferwallScreens: showOfferwallScreens,
      showOfferwallAfterLevelFinish: false,
      manualOfferwallOnly: false
    );
    private static readonly InitGameSettings initGameSettings = new InitGameSettings(
      requiredAgreementVersion: 1,
      ageCheckVersion: 1
    );
    /// <summary>
    /// initConfigTimeout is a plain number, 60. Analytics starts with no value, and the
    /// world-unlock and world-display options are left empty.
    /// </summary>
    public static readonly GameConfigCommon common = new GameConfigCommon(
      rateUs: rateUs,
      subscription: subscription,
      general: generalGameSettings,
      init: initGameSettings,
      initConfigTimeout: 60,
      analytics: new AnalyticsData(Option<string>.None),
      checkIpBeforeShowingAd: true,
      bansCheckEnabled: false,
      coinsCounterEnabled: true,
      unlockNextWorldUponFinishingLastLevelOfCurrentWorld: Option<UnlockNextWorldUponFinishingLastLevelOfCurrentWorld>.None,
      worldsDisplayMode: Option<WorldsDisplayMode>.None
    );

    /// <summary>
    /// Each call builds a fresh config. Empty override options fall back to a 0.01 base win chance
    /// and to guaranteed wins after 3, 10, 20 and 35 plays.
    /// </summary>
    public static FKRsGameConfig fkrs(
      Option<float> baseCarWinningChanceOverride, Option<uint[]> guaranteedCarWinningAfterOverride
    ) => new FKRsGameConfig(new FKRsGameCfgData(
      carSelectCfg: new CarSelectCfg(
        wrapCarouselAround: true,
        selectedPageItemsScale: 1.05f,
        adjacentToSelectedPageItemsScale: .7f,
        otherPagesItemsScale: .7f,
        spaceBetweenSelectedAndAdjacentPages: 860,
        spaceBetweenOtherPages: 660,
        itemsPerPage: 4,
        newCarUnlockingModel: new NewCarUnlockingModelCfg(6.hours(), new Range(1500, 1500))
      ),
      generalKids: new GeneralGameSettingsKids(
        worldUnlockDurationSeconds: 90f,
        dayUnlocks: false
      ),
      coins: new CoinsSettings(
        lottery: new CoinsSettings.Lottery(lotteryPrice: 500, lotteryAdditionalCarPrice: 1_000),
        unlockWorldCoinPrice: 5_000,
        coinsToGiveForWatchedRewardedAd: 100,
        screensToShowBuyLotteryBoxButton: new ScreensEnum[] {
          ScreensEnum.CarSelect,
        }
      ),
      levelFinishSettings: new LevelFinishRewards(
        baseCarWinningChance: baseCarWinningChanceOverride.getOrElse(0.01f),
        guaranteedCarWinningAfterPlaysX: guaranteedCarWinningAfterOverride.getOrElse(new uint[] {3, 10, 20, 35}),
        coinsPerTravelledMeter: 0.1f,
        coinsEarnedRandomRange: new FRange(-.15f, .1f),
        finishRewardCooldownDuration: 2.minutes()
      ),
      miniGamesCfg: new UnityOptionMiniGamesCfg(MiniGamesCfg.defaultCfg.some()),
      carCustomizationCfg: new UnityOptionCarCustomizationCfg(new CarCustomizationCfg(
        partUnlocksForAllCars: new PartUnlocksForAllCarsCfg(false),
        percentOfCarPartsUnlockedByDefault: new PercentOfCarPartsUnlockedFromGroupByDefault(
          percentOfCarPartsUnlockedByDefault: 0f,
          maximumCountOfUnlockedCarPartsByDefault: 0
        ),
        basePartCoinPrice: 100,
        showTutorial: true
      ).some())
    ));

    /// <summary>
    /// Advanced defaults use 5 screen warmup runs and a five-minute inactivity reset, with options
    /// taken from Defines.ALL_CONTENT_UNLOCKED.
    /// </summary>
    public static readonly AdvancedMotoGameConfig advanced = new AdvancedMotoGameConfig(
      new AdvancedSettings(
        screenWarmupRuns: 5,
        warmupInactivityResetDuration: 5.minutes(),
        options: Defines.ALL_CONTENT_UNLOCKED
      )
    );
  }
}
