/*
 * The per-game configuration of this game type, wrapping its settings data.
 */
using Assets.Code.Configuration;

namespace Assets.Code.GameType {
  public record FKRsGameConfig(FKRsGameCfgData data);
}
