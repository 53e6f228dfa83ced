/*
 * Wraps the game's advanced settings as a game-specific, immediate configuration object. Its
 * parser reuses the advanced settings parser and wraps the result, ignoring the path argument. The
 * version and subversion constants label this configuration format. It never carries mini-game
 * settings.
 */
using Assets.Code.MiniGames;
using com.tinylabproductions.TLPGame.AdNetworks;
using com.tinylabproductions.TLPGame.Configuration;
using com.tinylabproductions.TLPGame.Init;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Extensions;
using com.tinylabproductions.TLPLib.Functional;
using com.tinylabproductions.TLPLib.Tween.fun_tween;
using com.tinylabproductions.TLPLib.unity_serialization;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Code.Configuration {
  public class AdvancedMotoGameConfig : IGameSpecificConfig, IImmediateConfig {
    public const uint version = 2;
    public static readonly CfgSubVer subversion = new CfgSubVer(1);

    public readonly AdvancedSettings advancedSettings;

    public AdvancedMotoGameConfig(AdvancedSettings advancedSettings) {
      this.advancedSettings = advancedSettings;
    }

    public override string ToString() =>
      $"{nameof(AdvancedMotoGameConfig)}[" + $"{nameof(advancedSettings)}: {advancedSettings}" + "]";

    public static readonly Config.Parser<object, AdvancedMotoGameConfig> parser =
      AdvancedSettings.parser.map((_, s) => new AdvancedMotoGameConfig(s));

    /// <summary>
    /// Always None for this configuration type.
    /// </summary>
    public Option<MiniGamesCfg> miniGames => Option<MiniGamesCfg>.None;
  }
}
