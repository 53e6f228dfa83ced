/*
 * The advanced settings: how many warmup runs each screen gets, after how long without input the
 * warmup starts over, and the build's content option; with the build's define symbols.
 */
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;

namespace Assets.Code.Configuration {
  public record AdvancedSettings(int screenWarmupRuns, Duration warmupInactivityResetDuration, bool options) {
    public static readonly Config.Parser<object, AdvancedSettings> parser =
      ConfigExts.flatMapTry(Config.configParser, (path, cfg) => new AdvancedSettings(
        screenWarmupRuns: cfg.getInt("screen-warmup-runs"),
        warmupInactivityResetDuration: cfg.get("warmup-inactivity-reset-duration", Duration.configParser),
        options: cfg.getBool("options")
      ));
  }

  public static class Defines {
    /// <summary>True when the build defines ALL_CONTENT_UNLOCKED.</summary>
    public const bool ALL_CONTENT_UNLOCKED =
#if ALL_CONTENT_UNLOCKED
      true;
#else
      false;
#endif
  }
}
