/*
 * The built-in settings, the settings asset, and both settings parsers with their errors.
 */
using System.IO;
using Assets.Code.Configuration;
using Assets.Code.MiniGames;
using Assets.Code.Screens.enums;
using com.tinylabproductions.TLPGame.AdNetworks;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Functional;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the built-in FKRs settings with both overrides, that the settings asset starts from the
/// same data, and the shared offerwall options in the common defaults. It then parses settings.json
/// section by section, shows that one wrong key turns the whole parse into a single error naming
/// that key's path, and parses advanced.json.
/// </summary>
public class SettingsTests {
  /// <summary>
  /// The file is read from the working directory when the class is first used; if it is missing,
  /// every test fails with a type initializer error.
  /// </summary>
  private static readonly string json = File.ReadAllText("settings.json");

  [Fact]
  public void builtInSettings() {
    // None keeps both defaults: a 0.01 chance and guaranteed wins after 3, 10, 20 and 35 plays.
    var defaults = DefaultGameConfigs.fkrs(Option<float>.None, Option<uint[]>.None).data.levelFinishSettings;
    Assert.Equal(0.01f, defaults.baseCarWinningChance);
    Assert.Equal(new uint[] { 3, 10, 20, 35 }, defaults.guaranteedCarWinningAfterPlaysX);
    var overridden = DefaultGameConfigs.fkrs(0.5f.some(), new uint[] { 7 }.some()).data.levelFinishSettings;
    // Record equality compares arrays by reference, so the expected value takes the overridden
    // array itself; the next line checks that array's elements.
    Assert.Equal(defaults with { baseCarWinningChance = 0.5f, guaranteedCarWinningAfterPlaysX = overridden.guaranteedCarWinningAfterPlaysX }, overridden);
    Assert.Equal(new uint[] { 7 }, overridden.guaranteedCarWinningAfterPlaysX);

    var asset = ScriptableObject.CreateInstance<FKRsGameCfgDataSO>().cfgData;
    Assert.Equal(defaults.guaranteedCarWinningAfterPlaysX, asset.levelFinishSettings.guaranteedCarWinningAfterPlaysX);
    // getOrElse(null) makes a missing mini-games config fail the assertion instead of throwing.
    Assert.Equal(MiniGamesCfg.defaultCfg, asset.miniGamesCfg.value.getOrElse(null));

    var screens = DefaultGameConfigs.common.general.showOfferwallScreens;
    Assert.Equal(ShowOfferwallScreenOpts.BanMode.SDKHandled, screens[ScreensEnum.ModSelect].banModes[AdNetwork.REWARDED]);
    Assert.Empty(screens[ScreensEnum.Start].banModes);
    // Start and LevelFinished share one options instance with no ban modes.
    Assert.Same(screens[ScreensEnum.Start], screens[ScreensEnum.LevelFinished]);
  }

  [Fact]
  public void parsesEverySection() {
    var data = Config.parse(FKRsGameCfgData.parser, json).value;
    Assert.Equal(new Range(1000, 2000), data.carSelectCfg.newCarUnlockingModel.priceRange);
    Assert.Equal(new GeneralGameSettingsKids(45.5f, true), data.generalKids);
    Assert.Equal(new[] { ScreensEnum.CarSelect, ScreensEnum.LevelFinished }, data.coins.screensToShowBuyLotteryBoxButton);
    Assert.Equal(new uint[] { 2, 8 }, data.levelFinishSettings.guaranteedCarWinningAfterPlaysX);
    Assert.Equal(new FRange(-0.1f, 0.2f), data.levelFinishSettings.coinsEarnedRandomRange);
    Assert.Equal(MiniGamesCfg.MiniGamesButtonType.LargeAndWorld, data.miniGamesCfg.value.getOrElse(null).miniGamesButtonType);
    Assert.Equal(150u, data.carCustomizationCfg.value.getOrElse(null).basePartCoinPrice);

    // Cutting the text at the comma before "mini-games" and closing the object drops that key and
    // all keys after it; this relies on the file's newline and two-space indent. Both optional
    // sections then parse as None.
    data = Config.parse(FKRsGameCfgData.parser, json[..json.IndexOf(",\n  \"mini-games\"")] + "}").value;
    Assert.False(data.miniGamesCfg.value.isSome || data.carCustomizationCfg.value.isSome);
  }

  /// <summary>
  /// Each case replaces one piece of settings.json. The result must be a null value and exactly the
  /// first error, with its dotted path; a list entry's path carries its index, as in [1].
  /// </summary>
  [Theory]
  [InlineData("\"large-and-world\"", "\"Small\"", "mini-games.button-type: expected a valid MiniGamesButtonType, got Small")]
  [InlineData("\"items-per-page\": 5,", "", "car-select.items-per-page: expected a whole number from 0 up, got nothing")]
  [InlineData("\"lottery-price\": 600", "\"lottery-price\": \"600\"", "coin-prices.lottery-price: expected a whole number, got \"600\"")]
  [InlineData("[2, 8]", "[2, -8]", "level-finish-rewards.guaranteed-car-win-after-x-plays[1]: expected a whole number from 0 up, got -8")]
  public void oneWrongKeyFailsTheParse(string from, string to, string error) =>
    Assert.Equal((null, error), Config.parse(FKRsGameCfgData.parser, json.Replace(from, to)));

  [Fact]
  public void parsesAdvancedSettings() {
    // The expected warmup reset of 600 is read as whole seconds through the Duration parser.
    var advanced = File.ReadAllText("advanced.json");
    Assert.Equal(
      new AdvancedSettings(3, Duration.fromSeconds(600), true),
      Config.parse(AdvancedMotoGameConfig.parser, advanced).value.advancedSettings
    );
  }
}
