/*
 * Stand-in for the maker's configuration library: a configuration tree is JSON, read with
 * System.Text.Json. A parser reads the node at a path and gives its value or an error naming the
 * path and what was expected; a Config is a JSON object whose keys parsers read. Its getters throw
 * a ConfigException, which flatMapTry turns back into its parser's error.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Functional;

namespace com.tinylabproductions.TLPLib.Configuration {
  public class ConfigException : Exception {
    public ConfigException(string message) : base(message) { }
  }

  public sealed class Config {
    /// <summary>Reads the node at a path (null where it is absent): its value, or an error.</summary>
    public sealed class Parser<From, A> {
      private readonly Func<string, From, (A, string)> run;

      public Parser(Func<string, From, (A, string)> run) { this.run = run; }

      public (A value, string error) parse(string path, From node) => run(path, node);

      public Parser<From, B> flatMap<B>(Func<string, A, Option<B>> f) => new((path, node) => {
        var (a, error) = run(path, node);
        if (error != null) return (default, error);
        var b = f(path, a);
        return b.isSome ? (b.getOrElse(default), null) : (default, Config.error(path, $"a valid {typeof(B).Name}", a));
      });

      public Parser<From, B> map<B>(Func<string, A, B> f) => flatMap((path, a) => f(path, a).some());
      public Parser<From, B> map<B>(Func<A, B> f) => map((_, a) => f(a));

      public Parser<From, Option<A>> opt() => new((path, node) =>
        node == null ? (Option<A>.None, null) : map(a => a.some()).run(path, node)
      );
    }

    private readonly string path;
    private readonly JsonElement json;

    private Config(string path, JsonElement json) {
      this.path = path;
      this.json = json;
    }

    internal static string error(string path, string expected, object found) =>
      $"{(path == "" ? "root" : path)}: expected {expected}, got {(found is JsonElement e ? e.GetRawText() : found ?? "nothing")}";

    /// <summary>A parser of a JSON value that read gives, or fails to give by throwing.</summary>
    private static Parser<object, A> jsonParser<A>(string expected, Func<string, JsonElement, A> read) => new((path, node) => {
      try {
        if (node is JsonElement e) return (read(path, e), null);
      }
      catch (Exception ex) when (ex is InvalidOperationException or FormatException) { }
      return (default, error(path, expected, node));
    });

    public static readonly Parser<object, Config> configParser = jsonParser("an object", (path, e) =>
      e.ValueKind == JsonValueKind.Object ? new Config(path, e) : throw new InvalidOperationException()
    );
    public static readonly Parser<object, string> stringParser = jsonParser("a string", (_, e) => e.GetString());
    public static readonly Parser<object, bool> boolParser = jsonParser("true or false", (_, e) => e.GetBoolean());
    public static readonly Parser<object, int> intParser = jsonParser("a whole number", (_, e) => e.GetInt32());
    public static readonly Parser<object, uint> uintParser = jsonParser("a whole number from 0 up", (_, e) => e.GetUInt32());
    public static readonly Parser<object, float> floatParser = jsonParser("a number", (_, e) => e.GetSingle());

    /// <summary>The one entry for JSON text: the parser's value, or the error of the text or of the parse.</summary>
    public static (A value, string error) parse<A>(Parser<object, A> parser, string jsonText) {
      try {
        return parser.parse("", JsonSerializer.Deserialize<JsonElement>(jsonText));
      }
      catch (JsonException e) {
        return (default, e.Message);
      }
    }

    public A get<A>(string key, Parser<object, A> parser) {
      var found = json.TryGetProperty(key, out var e) && e.ValueKind != JsonValueKind.Null ? (object) e : null;
      var (a, error) = parser.parse(path == "" ? key : $"{path}.{key}", found);
      return error == null ? a : throw new ConfigException(error);
    }

    public bool getBool(string key) => get(key, boolParser);
    public float getFloat(string key) => get(key, floatParser);
    public int getInt(string key) => get(key, intParser);
    public uint getUInt(string key) => get(key, uintParser);
    public FRange getFRange(string key) => get(key, FRange.configParser);

    public List<A> getList<A>(string key, Parser<object, A> parser) => get(key, new Parser<object, List<A>>((path, node) => {
      if (node is not JsonElement { ValueKind: JsonValueKind.Array } array) return (null, error(path, "a list", node));
      var list = new List<A>();
      foreach (var entry in array.EnumerateArray()) {
        var (a, error) = parser.parse($"{path}[{list.Count}]", entry);
        if (error != null) return (null, error);
        list.Add(a);
      }
      return (list, null);
    }));
  }

  public static class ConfigExts {
    /// <summary>Runs f on the parsed value; a ConfigException thrown by a getter in f becomes the error.</summary>
    public static Config.Parser<From, B> flatMapTry<From, A, B>(Config.Parser<From, A> parser, Func<string, A, B> f) =>
      new((path, node) => {
        var (a, error) = parser.parse(path, node);
        if (error != null) return (default, error);
        try {
          return (f(path, a), null);
        }
        catch (ConfigException e) {
          return (default, e.Message);
        }
      });
  }
}
