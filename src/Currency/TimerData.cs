/*
 * Moves an integer held in a shared reference one step at a time toward a target, spreading the
 * whole change over a set duration; the owner calls update each frame until it returns true.
 */
using System;
using com.tinylabproductions.TLPLib.Data;
using UnityEngine;

namespace Assets.Code.Currency {
  public class TimerData {
    public event Action ping;
    public event Action done;
    private readonly int target;
    private readonly float stepDuration;
    private readonly Ref<int> currentValue;

    private float delta;

    public TimerData(Ref<int> currentValue, int target, float timerDuration = 2) {
      this.currentValue = currentValue;
      this.target = target;
      delta = 0f;
      // Seconds per step: moving from 10 to 0 over the default 2 seconds gives 0.2.
      stepDuration = timerDuration / Mathf.Abs(currentValue.value - target);
    }

    public bool update() {
      if (currentValue.value == target) {
        done?.Invoke();
        return true;
      }

      delta += Time.deltaTime;
      
      // After a long frame several steps can run in one call, each raising ping before the value
      // changes.
      while (delta > stepDuration && currentValue.value != target) {
        ping?.Invoke();
        currentValue.value += Math.Sign(target - currentValue.value);
        delta -= stepDuration;
      }
      return false;
    }
  }
}
