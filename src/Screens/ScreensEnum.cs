/*
 * The game's screens, as the settings name them.
 */
namespace Assets.Code.Screens.enums {
  public enum ScreensEnum { Play, LevelFinished, CarSelect, Start, ModSelect }
}
