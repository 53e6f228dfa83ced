/*
 * The mini-games settings: which mini-games button shows and whether mini-games show rewarded
 * videos and banners.
 */
namespace Assets.Code.MiniGames {
  public record MiniGamesCfg(
    MiniGamesCfg.MiniGamesButtonType miniGamesButtonType, bool rewardedVideoMonetizationEnabled,
    bool bannerMonetizationEnabled
  ) {
    public enum MiniGamesButtonType { Small, Large, SmallAndWorld, LargeAndWorld, WorldOnly }

    public static readonly MiniGamesCfg defaultCfg = new MiniGamesCfg(MiniGamesButtonType.Small, true, true);
  }
}
