/*
 * Coin prices and rewards, and the inspector types of the per-level coin settings: the prefabs
 * and how collected coins are handled and counted.
 */
using System;
using Assets.Code.Screens.enums;

namespace Assets.Code.Currency {
  public record CoinsSettings(
    CoinsSettings.Lottery lottery, int unlockWorldCoinPrice, int coinsToGiveForWatchedRewardedAd,
    ScreensEnum[] screensToShowBuyLotteryBoxButton
  ) {
    public record Lottery(int lotteryPrice, int lotteryAdditionalCarPrice);

    public override string ToString() =>
      $"{nameof(CoinsSettings)} {{ {nameof(lottery)} = {lottery}, {nameof(unlockWorldCoinPrice)} = {unlockWorldCoinPrice}, " +
      $"{nameof(coinsToGiveForWatchedRewardedAd)} = {coinsToGiveForWatchedRewardedAd}, " +
      $"{nameof(screensToShowBuyLotteryBoxButton)} = [{string.Join(", ", screensToShowBuyLotteryBoxButton)}] }}";
  }

  [Serializable]
  public class CoinCollectedAnimationPrefab { }

  [Serializable]
  public class LevelCoinsCounterViewPrefab { }

  public enum CoinsCollectOptions { InstantlyAddedToPlayerCoins }

  public enum CoinsCounterOptions { ShowCoinsCollectedInLevel }
}
