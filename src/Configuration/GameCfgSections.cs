/*
 * The per-game settings sections: the car picker and its new-car unlocking model, the kids'
 * general settings, level-finish rewards and car customization.
 */
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;

namespace Assets.Code.Configuration {
  /// <summary>
  /// Records for the game's settings sections: the car carousel layout with its nested new-car
  /// unlocking model, the kids' world-unlock settings, level-finish rewards, and car customization
  /// with its default part unlocks. Only the unlocking model has a parser here; it reads an object
  /// with "unlock-duration" and "price-range", and a missing or wrong key becomes that parser's
  /// error through flatMapTry.
  /// </summary>
  public record CarSelectCfg(
    bool wrapCarouselAround, float selectedPageItemsScale, float adjacentToSelectedPageItemsScale,
    float otherPagesItemsScale, int spaceBetweenSelectedAndAdjacentPages, int spaceBetweenOtherPages,
    uint itemsPerPage, NewCarUnlockingModelCfg newCarUnlockingModel
  );

  public record NewCarUnlockingModelCfg(Duration unlockDuration, Range priceRange) {
    public static readonly Config.Parser<object, NewCarUnlockingModelCfg> parser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) => new NewCarUnlockingModelCfg(
        cfg.get("unlock-duration", Duration.configParser), cfg.get("price-range", Range.configParser)
      ));
  }

  public record GeneralGameSettingsKids(float worldUnlockDurationSeconds, bool dayUnlocks);

  public record LevelFinishRewards(
    float baseCarWinningChance, uint[] guaranteedCarWinningAfterPlaysX, float coinsPerTravelledMeter,
    FRange coinsEarnedRandomRange, Duration finishRewardCooldownDuration
  ) {
    /// <summary>
    /// The generated record ToString would print the array as System.UInt32[]; joining it shows the
    /// elements instead, for example [3, 10, 20, 35].
    /// </summary>
    public override string ToString() =>
      $"{nameof(LevelFinishRewards)} {{ {nameof(baseCarWinningChance)} = {baseCarWinningChance}, " +
      $"{nameof(guaranteedCarWinningAfterPlaysX)} = [{string.Join(", ", guaranteedCarWinningAfterPlaysX)}], " +
      $"{nameof(coinsPerTravelledMeter)} = {coinsPerTravelledMeter}, {nameof(coinsEarnedRandomRange)} = {coinsEarnedRandomRange}, " +
      $"{nameof(finishRewardCooldownDuration)} = {finishRewardCooldownDuration} }}";
  }

  /// <summary>
  /// The part unlocks and the default-unlock percentage are nested records, so equality compares
  /// them by value.
  /// </summary>
  public record CarCustomizationCfg(
    PartUnlocksForAllCarsCfg partUnlocksForAllCars,
    PercentOfCarPartsUnlockedFromGroupByDefault percentOfCarPartsUnlockedByDefault, uint basePartCoinPrice,
    bool showTutorial
  );

  public record PartUnlocksForAllCarsCfg(bool enabled);

  public record PercentOfCarPartsUnlockedFromGroupByDefault(
    float percentOfCarPartsUnlockedByDefault, uint maximumCountOfUnlockedCarPartsByDefault
  );
}
