/*
 * Holds per-level coin settings edited in the inspector: the prefabs for the coin-collect
 * animation and for the level counter, whether the counter is always shown, and how collected
 * coins are handled and counted. Read-only properties expose the serialized fields.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Code.Currency {
  [Serializable]
  public class LevelCoinsData {
    public CoinCollectedAnimationPrefab coinCollectedAnimationPrefab => _coinCollectedAnimationPrefab;
    public LevelCoinsCounterViewPrefab coinsCounterPrefab => _coinsCounterPrefab;
    public bool alwaysShowCoinsCounter => _alwaysShowCoinsCounter;
    public CoinsCollectOptions coinsCollectOptions => _coinsCollectOptions;
    public CoinsCounterOptions coinsCounterOptions => _coinsCounterOptions;

    [SerializeField, NotNull] private CoinCollectedAnimationPrefab _coinCollectedAnimationPrefab;
    [SerializeField, NotNull] private LevelCoinsCounterViewPrefab _coinsCounterPrefab;
    [SerializeField] private bool _alwaysShowCoinsCounter;
    /// <summary>
    /// By default collected coins go straight into the player's coins, and the counter shows the
    /// coins collected in this level.
    /// </summary>
    [SerializeField] private CoinsCollectOptions _coinsCollectOptions = CoinsCollectOptions.InstantlyAddedToPlayerCoins;
    [SerializeField] private CoinsCounterOptions _coinsCounterOptions = CoinsCounterOptions.ShowCoinsCollectedInLevel;
  }
}
