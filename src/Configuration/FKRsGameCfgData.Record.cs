/*
 * Stands for the code that the [Record] attribute on FKRsGameCfgData generates in the game's
 * build: the constructor over its six public fields, and equality over them.
 */
using System;
using Assets.Code.Currency;

namespace Assets.Code.Configuration {
  public partial class FKRsGameCfgData {
    public FKRsGameCfgData(
      CarSelectCfg carSelectCfg, GeneralGameSettingsKids generalKids, CoinsSettings coins,
      LevelFinishRewards levelFinishSettings, UnityOptionMiniGamesCfg miniGamesCfg,
      UnityOptionCarCustomizationCfg carCustomizationCfg
    ) {
      this.carSelectCfg = carSelectCfg;
      this.generalKids = generalKids;
      this.coins = coins;
      this.levelFinishSettings = levelFinishSettings;
      this.miniGamesCfg = miniGamesCfg;
      this.carCustomizationCfg = carCustomizationCfg;
    }

    public bool Equals(FKRsGameCfgData other) =>
      other is not null && Equals(carSelectCfg, other.carSelectCfg) && Equals(generalKids, other.generalKids)
      && Equals(coins, other.coins) && Equals(levelFinishSettings, other.levelFinishSettings)
      && Equals(miniGamesCfg, other.miniGamesCfg) && Equals(carCustomizationCfg, other.carCustomizationCfg);

    public override bool Equals(object obj) => Equals(obj as FKRsGameCfgData);

    public override int GetHashCode() =>
      HashCode.Combine(carSelectCfg, generalKids, coins, levelFinishSettings, miniGamesCfg, carCustomizationCfg);
  }
}
