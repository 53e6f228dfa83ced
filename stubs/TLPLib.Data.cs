/*
 * Stand-in for the maker's library (com.tinylabproductions.TLPLib): an option type, durations,
 * ranges, a shared reference and a serializable option, with the members that the scripts call.
 * A duration is read from a whole number of seconds, a range from {"from": a, "to": b}.
 */
using System;
using com.tinylabproductions.TLPLib.Configuration;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Functional;
using UnityEngine;

namespace com.tinylabproductions.TLPLib.Functional {
  /// <summary>
  /// Gives an option struct, durations held as whole seconds and read from a whole-number value,
  /// int and float ranges read from objects with "from" and "to", a mutable shared cell, and a
  /// serializable option kept as two fields.
  /// </summary>
  public readonly struct Option<A> {
    public static readonly Option<A> None;
    public readonly bool isSome;
    private readonly A value;

    public Option(A value) {
      this.value = value;
      isSome = true;
    }

    public A getOrElse(A orElse) => isSome ? value : orElse;
    public override string ToString() => isSome ? $"Some({value})" : "None";
  }

  public static class OptionExts {
    public static Option<A> some<A>(this A value) => new Option<A>(value);
  }
}

namespace com.tinylabproductions.TLPLib.Data {
  public readonly record struct Duration(int seconds) {
    public static readonly Config.Parser<object, Duration> configParser = Config.intParser.map(fromSeconds);
    public static Duration fromSeconds(int seconds) => new Duration(seconds);
  }

  public readonly record struct Range(int from, int to) {
    public static readonly Config.Parser<object, Range> configParser =
      ConfigExts.flatMapTry(Config.configParser, (_, cfg) => new Range(cfg.getInt("from"), cfg.getInt("to")));
  }

  public readonly record struct FRange(float from, float to) {
    public static readonly Config.Parser<object, FRange> configParser =
      ConfigExts.flatMapTry(Config.configParser, (_, cfg) => new FRange(cfg.getFloat("from"), cfg.getFloat("to")));
  }

  public class Ref<A> {
    public A value;
    public Ref(A value) { this.value = value; }
  }
}

namespace com.tinylabproductions.TLPLib.Extensions {
  public static class DurationExts {
    public static Duration minutes(this int minutes) => Duration.fromSeconds(minutes * 60);
    public static Duration hours(this int hours) => Duration.fromSeconds(hours * 3600);
  }
}

namespace com.tinylabproductions.TLPLib.unity_serialization {
  [Serializable]
  public class UnityOption<A> {
    [SerializeField] private bool _isSome;
    [SerializeField] private A _value;

    public UnityOption() { }
    public UnityOption(Option<A> value) {
      _isSome = value.isSome;
      _value = value.getOrElse(default);
    }

    public Option<A> value => _isSome ? _value.some() : Option<A>.None;
    public override string ToString() => value.ToString();
  }
}
