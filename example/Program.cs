/*
 * The start: plays the engine's part (creates the settings asset, builds the coins counter view's
 * objects as its prefab would, steps frames) and calls the scripts as the game would.
 */
using System;
using System.IO;
using System.Reflection;
using Assets.Code.Configuration;
using Assets.Code.Currency;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Reactive;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs one of three commands chosen from the argument list: print the settings asset's data or a
/// parsed settings file field by field, print the built-in or a parsed advanced config, or bind the
/// coins counter view to a coin source and step frames while a count-up timer drives it. Parsed
/// files go through Config.parse, and print turns its (value, error) pair into output and an exit
/// code of 0 or 1. A bad number, an overflow or an I/O failure prints its message, and then, like
/// an argument list that matches no case, prints usage and gives 2.
/// </summary>
static class Program {
  static int Main(string[] args) {
    try {
      // For "coins", FROM and TO are required and SECONDS is optional, defaulting to 2; two or
      // more extra arguments match no case.
      switch (args) {
        case ["settings"]:
          printSettings(ScriptableObject.CreateInstance<FKRsGameCfgDataSO>().cfgData);
          Console.WriteLine($"common: {DefaultGameConfigs.common}");
          return 0;
        case ["settings", var file]: return print(Config.parse(FKRsGameCfgData.parser, File.ReadAllText(file)), printSettings);
        // The defaults come paired with a null error, so they are always shown and the exit code
        // is 0.
        case ["advanced"]: return print((DefaultGameConfigs.advanced, null), Console.WriteLine);
        case ["advanced", var file]: return print(Config.parse(AdvancedMotoGameConfig.parser, File.ReadAllText(file)), Console.WriteLine);
        case ["coins", var from, var to, .. var rest] when rest.Length <= 1:
          coins(count(from), count(to), rest.Length == 0 ? 2 : float.Parse(rest[0]));
          return 0;
      }
    }
    catch (Exception e) when (e is FormatException or OverflowException or IOException) {
      Console.Error.WriteLine(e.Message);
    }
    Console.Error.WriteLine("usage: settings [FILE] | advanced [FILE] | coins FROM TO [SECONDS]");
    return 2;
  }

  /// <summary>
  /// A non-null error wins: the value is not shown, and the result is 1.
  /// </summary>
  static int print<A>((A value, string error) parsed, Action<A> show) {
    if (parsed.error != null) Console.WriteLine($"error: {parsed.error}");
    else show(parsed.value);
    return parsed.error == null ? 0 : 1;
  }

  /// <summary>
  /// Only public instance fields are listed, so properties of the data are not printed.
  /// </summary>
  static void printSettings(FKRsGameCfgData data) {
    foreach (var field in typeof(FKRsGameCfgData).GetFields(BindingFlags.Public | BindingFlags.Instance))
      Console.WriteLine($"{field.Name}: {field.GetValue(data)}");
  }

  /// <summary>
  /// Parsing as uint rejects "-1" with an OverflowException, and the checked cast rejects
  /// "3000000000", which fits uint but not int.
  /// </summary>
  static int count(string coins) => checked((int) uint.Parse(coins));

  static void coins(int from, int to, float seconds) {
    // The Text sits on the view's own GameObject, while the Image sits on a separate one, so the
    // pulse scales only the image's transform.
    var view = new GameObject().AddComponent<LevelCoinsCounterView>();
    var text = view.gameObject.AddComponent<Text>();
    var image = new GameObject().AddComponent<Image>();
    // Unity fills the serialized fields from the prefab.
    foreach (var (field, value) in new (string, object)[] { ("_count", text), ("_image", image) })
      typeof(LevelCoinsCounterView).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, value);
    var source = new Subject<uint>();
    var init = new LevelCoinsCounterView.Init(view, source, new Sprite());

    // The timer writes coins.value itself; the loop compares it across each update to notice a
    // change.
    var coins = new Ref<int>(from);
    var timer = new TimerData(coins, to, seconds);
    var pings = 0;
    timer.ping += () => pings++;
    timer.done += () => Console.WriteLine("done");
    // After the timer is done, frames go on for the last pulse (0.2 s) to come back.
    for (int frame = 1, afterDone = 0; afterDone <= 6; frame++, pings = 0) {
      // Stepping first sets deltaTime for the timer and advances any running tween before this
      // frame's update.
      Time.step(1 / 30f);
      var before = coins.value;
      if (afterDone > 0 || timer.update()) afterDone++;
      // Values are pushed only on a change, so the view updates and pulses only when the count
      // moved; the cast cannot go negative because count never returns a negative number.
      if (coins.value != before) source.push((uint) coins.value);
      Console.WriteLine($"frame {frame}: text {text.text}, scale {image.transform.localScale}, pings {pings}");
    }
    init.Dispose();
    Console.WriteLine($"view destroyed: {view.gameObject.destroyed}");
  }
}
