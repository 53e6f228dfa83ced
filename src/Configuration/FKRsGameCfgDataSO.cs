/*
 * Defines the per-game settings record, an asset that stores it for editing, and the parsers that
 * read the same settings from a configuration tree. The asset's field starts from the defaults
 * built with no overrides, so a new asset matches the built-in values. The top-level parser reads
 * six named sub-sections and hands each to its own parser. Mini-games and car customization are
 * parsed as options and wrapped in serializable option types. Each section parser reads fixed keys
 * and builds the matching settings object.
 */
using System;
using System.Linq;
using Assets.Code.Currency;
using Assets.Code.MiniGames;
using Assets.Code.Screens.enums;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Extensions;
using com.tinylabproductions.TLPLib.Functional;
using com.tinylabproductions.TLPLib.unity_serialization;
using GenerationAttributes;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Code.Configuration {
  public class FKRsGameCfgDataSO : ScriptableObject {
    public FKRsGameCfgData cfgData => _cfgData;
    /// <summary>
    /// Calls fkrs with no overrides and keeps only its data; the wrapping config object is
    /// discarded.
    /// </summary>
    [SerializeField, NotNull]
    private FKRsGameCfgData _cfgData = DefaultGameConfigs.fkrs(
      Option<float>.None,
      Option<uint[]>.None
    ).data;
  }

  [Record(
    Access = AccessLevel.Public, Constructor = true, OfName = "var", ForceSafety = true,
    Comparison = Comparison.Both
  )]
  [Serializable]
  public partial class FKRsGameCfgData : IEquatable<FKRsGameCfgData> {
    /// <summary>
    /// Public fields so they serialize with the asset; per the Record attribute, the constructor
    /// and both equality and comparison are generated over them.
    /// </summary>
    public CarSelectCfg carSelectCfg;
    public GeneralGameSettingsKids generalKids;
    public CoinsSettings coins;
    public LevelFinishRewards levelFinishSettings;
    public UnityOptionMiniGamesCfg miniGamesCfg;
    public UnityOptionCarCustomizationCfg carCustomizationCfg;

    /// <summary>
    /// Section keys differ from field names: coins comes from coin-prices, generalKids from
    /// general-settings and levelFinishSettings from level-finish-rewards.
    /// </summary>
    public static readonly Config.Parser<object, FKRsGameCfgData> parser =
      ConfigExts.flatMapTry(Config.configParser, (path, subConfig) =>
        new FKRsGameCfgData(
          carSelectCfg: subConfig.get("car-select", carSelectCfgParser),
          generalKids: subConfig.get("general-settings", generalGameSettingsKidsParser),
          coins: subConfig.get("coin-prices", coinsSettingsParser),
          levelFinishSettings: subConfig.get("level-finish-rewards", levelFinishRewardsParser),
          miniGamesCfg: subConfig.get(
            "mini-games", miniGamesCfgParser.opt().map(a => new UnityOptionMiniGamesCfg(a))
          ),
          carCustomizationCfg: subConfig.get(
            "car-customization", carCustomizationCfgParser.opt().map(a => new UnityOptionCarCustomizationCfg(a))
          )
        )
      );

    /// <summary>
    /// Scales are read as floats, spacings as ints and items-per-page as unsigned, matching the
    /// defaults 1.05, 860 and 4. The unlocking model is read by its own parser.
    /// </summary>
    public static readonly Config.Parser<object, CarSelectCfg> carSelectCfgParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) =>
        new CarSelectCfg(
          wrapCarouselAround: cfg.getBool("wrap-carousel-around"),
          selectedPageItemsScale: cfg.getFloat("selected-page-items-scale"),
          adjacentToSelectedPageItemsScale: cfg.getFloat("adjacent-to-selected-page-items-scale"),
          otherPagesItemsScale: cfg.getFloat("other-pages-items-scale"),
          spaceBetweenSelectedAndAdjacentPages: cfg.getInt("space-between-selected-and-adjacent-pages"),
          spaceBetweenOtherPages: cfg.getInt("space-between-other-pages"),
          itemsPerPage: cfg.getUInt("items-per-page"),
          newCarUnlockingModel: cfg.get("new-car-unlocking", NewCarUnlockingModelCfg.parser)
        )
      );

    public static readonly Config.Parser<object, GeneralGameSettingsKids> generalGameSettingsKidsParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) =>
        new GeneralGameSettingsKids(
          worldUnlockDurationSeconds: cfg.getFloat("world-unlock-duration-seconds"),
          dayUnlocks: cfg.getBool("day-unlocks")
        )
      );

    /// <summary>
    /// Both lottery prices sit flat in this section, not in a nested lottery object. The screen
    /// list is parsed entry by entry with the shared screens parser and copied to an array.
    /// </summary>
    public static readonly Config.Parser<object, CoinsSettings> coinsSettingsParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) =>
        new CoinsSettings(
          new CoinsSettings.Lottery(
            lotteryPrice: cfg.getInt("lottery-price"),
            lotteryAdditionalCarPrice: cfg.getInt("lottery-additional-car-price")
          ),
          unlockWorldCoinPrice: cfg.getInt("unlock-world-coin-price"),
          coinsToGiveForWatchedRewardedAd: cfg.getInt("coins-to-give-for-watched-rewarded-ad"),
          screensToShowBuyLotteryBoxButton: cfg.getList(
            "screens-to-show-buy-lottery-box-button", GameConfigCommon.screensParser
          ).ToArray()
        )
      );

    /// <summary>
    /// Each entry of the guaranteed-win list must parse as an unsigned integer, and the cooldown is
    /// read with the duration parser.
    /// </summary>
    public static readonly Config.Parser<object, LevelFinishRewards> levelFinishRewardsParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) =>
        new LevelFinishRewards(
          baseCarWinningChance: cfg.getFloat("base-car-win-chance"),
          guaranteedCarWinningAfterPlaysX:
            cfg.getList("guaranteed-car-win-after-x-plays", Config.uintParser).ToArray(),
          coinsPerTravelledMeter: cfg.getFloat("coins-per-travelled-meter"),
          coinsEarnedRandomRange: cfg.getFRange("coins-earned-random-range"),
          finishRewardCooldownDuration: cfg.get("finish-reward-cooldown-duration", Duration.configParser)
        )
      );

    public static readonly Config.Parser<object, MiniGamesCfg> miniGamesCfgParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) =>
        new MiniGamesCfg(
          miniGamesButtonType: cfg.get("button-type", miniGamesButtonTypeParser),
          rewardedVideoMonetizationEnabled: cfg.getBool("rewarded-video-monetization-enabled"),
          bannerMonetizationEnabled: cfg.getBool("banner-monetization-enabled")
        )
      );

    /// <summary>
    /// Maps the five accepted strings to button types. The comparison is exact and case-sensitive,
    /// and any other string gives None, so it is not accepted as a button type.
    /// </summary>
    private static readonly Config.Parser<object, MiniGamesCfg.MiniGamesButtonType> miniGamesButtonTypeParser =
      Config.stringParser.flatMap((path, s) => 
          s == "small" ? MiniGamesCfg.MiniGamesButtonType.Small.some() :
          s == "large" ? MiniGamesCfg.MiniGamesButtonType.Large.some() :
          s == "small-and-world" ? MiniGamesCfg.MiniGamesButtonType.SmallAndWorld.some() :
          s == "large-and-world" ? MiniGamesCfg.MiniGamesButtonType.LargeAndWorld.some() :
          s == "world-only" ? MiniGamesCfg.MiniGamesButtonType.WorldOnly.some() :
          Option<MiniGamesCfg.MiniGamesButtonType>.None
      );

    /// <summary>
    /// Unlike the other parsers, this one builds its nested wrapper objects inline: the part-unlock
    /// flag goes into one, and the unlock percent and maximum count into another.
    /// </summary>
    public static readonly Config.Parser<object, CarCustomizationCfg> carCustomizationCfgParser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) => new CarCustomizationCfg(
        partUnlocksForAllCars: new PartUnlocksForAllCarsCfg(cfg.getBool("part-unlocks-for-all-cars")),
        percentOfCarPartsUnlockedByDefault: new PercentOfCarPartsUnlockedFromGroupByDefault(
          percentOfCarPartsUnlockedByDefault: cfg.getFloat("percent-of-car-parts-unlocked-by-default"),
          maximumCountOfUnlockedCarPartsByDefault: cfg.getUInt("maximum-count-of-unlocked-car-parts-by-default")
        ),
        basePartCoinPrice: cfg.getUInt("base-part-coin-price"),
        showTutorial: cfg.getBool("show-tutorial")
      ));
  }

  /// <summary>
  /// These closed subclasses give each optional value a concrete serializable type.
  /// </summary>
  [Serializable]
  public class UnityOptionFkrsGameCfgDataSO : UnityOption<FKRsGameCfgDataSO> { }

  [Serializable]
  public class UnityOptionMiniGamesCfg : UnityOption<MiniGamesCfg> {
    /// <summary>
    /// Converts the functional Option into the serializable wrapper, as both the parsers and the
    /// defaults do.
    /// </summary>
    public UnityOptionMiniGamesCfg(Option<MiniGamesCfg> value) : base(value) { }
  }

  [Serializable]
  public class UnityOptionCarCustomizationCfg : UnityOption<CarCustomizationCfg> {
    public UnityOptionCarCustomizationCfg(Option<CarCustomizationCfg> value) : base(value) { }
  }
}
