/*
 * The settings common to the game's types: rate-us and subscription timings, banner and offerwall
 * screens, first-launch versions, analytics and the switches beside them, and the parser that
 * reads a screen by its name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Assets.Code.Screens.enums;
using com.tinylabproductions.TLPGame.AdNetworks;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Functional;

namespace Assets.Code.Configuration {
  public record GameConfigCommon(
    RateUsData rateUs, SubscriptionData subscription, GeneralGameSettings general, InitGameSettings init,
    int initConfigTimeout, AnalyticsData analytics, bool checkIpBeforeShowingAd, bool bansCheckEnabled,
    bool coinsCounterEnabled,
    Option<UnlockNextWorldUponFinishingLastLevelOfCurrentWorld> unlockNextWorldUponFinishingLastLevelOfCurrentWorld,
    Option<WorldsDisplayMode> worldsDisplayMode
  ) {
    /// <summary>A screen's name exactly as ScreensEnum writes it; any other string is an error.</summary>
    public static readonly Config.Parser<object, ScreensEnum> screensParser = Config.stringParser.flatMap((_, s) =>
      Enum.TryParse(s, out ScreensEnum screen) && screen.ToString() == s ? screen.some() : Option<ScreensEnum>.None
    );
  }

  public record RateUsData(Duration showAfter);

  public record SubscriptionData(Duration showAfter, bool enabled);

  public record GeneralGameSettings(
    bool trafficExchangeEnabled, ImmutableHashSet<ScreensEnum> showBannerScreens,
    Dictionary<ScreensEnum, ShowOfferwallScreenOpts> showOfferwallScreens, bool showOfferwallAfterLevelFinish,
    bool manualOfferwallOnly
  ) {
    public override string ToString() =>
      $"{nameof(GeneralGameSettings)} {{ {nameof(trafficExchangeEnabled)} = {trafficExchangeEnabled}, " +
      $"{nameof(showBannerScreens)} = [{string.Join(", ", showBannerScreens)}], " +
      $"{nameof(showOfferwallScreens)} = [{string.Join(", ", showOfferwallScreens)}], " +
      $"{nameof(showOfferwallAfterLevelFinish)} = {showOfferwallAfterLevelFinish}, {nameof(manualOfferwallOnly)} = {manualOfferwallOnly} }}";
  }

  public record InitGameSettings(int requiredAgreementVersion, int ageCheckVersion);

  public record AnalyticsData(Option<string> trackingId);

  public class UnlockNextWorldUponFinishingLastLevelOfCurrentWorld { }

  public class WorldsDisplayMode { }
}
