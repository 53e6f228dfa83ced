/*
 * Stand-ins for the maker's game framework (com.tinylabproductions.TLPGame: ad networks, config
 * markers) and for its record-generating attribute, with the members that the scripts use. The
 * attribute generates nothing here: the game's own code holds what it would generate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.tinylabproductions.TLPGame.AdNetworks {
  public enum AdNetwork { REWARDED }

  public class ShowOfferwallScreenOpts {
    public enum BanMode { SDKHandled }

    public readonly Dictionary<AdNetwork, BanMode> banModes;

    public ShowOfferwallScreenOpts(Dictionary<AdNetwork, BanMode> banModes) { this.banModes = banModes; }

    public override string ToString() => $"[{string.Join(", ", banModes.Select(kv => $"{kv.Key}: {kv.Value}"))}]";
  }
}

namespace com.tinylabproductions.TLPGame.Configuration {
  public interface IGameSpecificConfig { }

  public record CfgSubVer(uint value);
}

namespace com.tinylabproductions.TLPGame.Init {
  public interface IImmediateConfig { }
}

namespace GenerationAttributes {
  public enum AccessLevel { Public }

  public enum Comparison { Both }

  [AttributeUsage(AttributeTargets.Class)]
  public class RecordAttribute : Attribute {
    public AccessLevel Access;
    public bool Constructor, ForceSafety;
    public string OfName;
    public Comparison Comparison;
  }
}
