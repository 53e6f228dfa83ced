/*
 * Stand-in for the maker's reactive, dispose and tween library: a disposable tracker, a
 * subscription, an observable with a subject that sends values into it, and a scale tween run
 * by a manager that advances on each frame the host steps (UnityEngine.Time.step).
 */
using System;
using System.Collections.Generic;
using com.tinylabproductions.TLPLib.dispose;
using UnityEngine;

namespace com.tinylabproductions.TLPLib.dispose {
  public interface IDisposableTracker : IDisposable {
    void track(IDisposable disposable);
  }

  /// <summary>Disposing it disposes all that it tracks, once.</summary>
  public class DisposableTracker : IDisposableTracker {
    private readonly List<IDisposable> tracked = new List<IDisposable>();

    public void track(IDisposable disposable) => tracked.Add(disposable);

    public void Dispose() {
      var all = tracked.ToArray();
      tracked.Clear();
      foreach (var disposable in all) disposable.Dispose();
    }
  }
}

namespace com.tinylabproductions.TLPLib.Reactive {
  /// <summary>Runs its action on the first Dispose only.</summary>
  public class Subscription : IDisposable {
    private Action onDispose;

    public Subscription(Action onDispose) { this.onDispose = onDispose; }

    public void Dispose() {
      var action = onDispose;
      onDispose = null;
      action?.Invoke();
    }
  }

  public interface IObservable<out A> {
    Subscription subscribe(IDisposableTracker tracker, Action<A> onEvent);
  }

  /// <summary>A source: each value pushed goes to the subscriptions that are live.</summary>
  public class Subject<A> : IObservable<A> {
    private readonly List<Action<A>> observers = new List<Action<A>>();

    public Subscription subscribe(IDisposableTracker tracker, Action<A> onEvent) {
      observers.Add(onEvent);
      var subscription = new Subscription(() => observers.Remove(onEvent));
      tracker.track(subscription);
      return subscription;
    }

    public void push(A value) {
      foreach (var observer in observers.ToArray()) observer(value);
    }
  }
}

namespace com.tinylabproductions.TLPLib.Tween.fun_tween {
  public static class Eases {
    public static readonly Func<float, float> quadIn = t => t * t;
  }

  /// <summary>A tween: at(time) sets what it tweens as it stands that long after its start.</summary>
  public record Tweener(float duration, Action<float> at);

  public static class TweenExts {
    public static Tweener tweenScale(
      this Transform transform, Vector3 from, Vector3 to, Func<float, float> ease, float duration
    ) => new Tweener(duration, time =>
      transform.localScale = Vector3.LerpUnclamped(from, to, ease(Math.Clamp(time / duration, 0, 1)))
    );

    public static TweenManager managed(this Tweener tweener, TweenManager.Loop loop) => new TweenManager(tweener, loop);
  }

  /// <summary>
  /// Plays a tween as the host steps frames. singleYoYo, the one loop the scripts use, goes to the
  /// end and back once, then rests at the start.
  /// </summary>
  public class TweenManager {
    public enum Loop { singleYoYo }

    private readonly Tweener tweener;
    private float time;

    public TweenManager(Tweener tweener, Loop loop) { this.tweener = tweener; }

    public void play(bool fromStart) {
      if (fromStart) time = 0;
      tweener.at(time);
      stop();
      Time.updates += update;
    }

    public void stop() => Time.updates -= update;

    private void update() {
      var end = tweener.duration * 2;
      time = Math.Min(time + Time.deltaTime, end);
      tweener.at(Math.Min(time, end - time));
      if (time >= end) stop();
    }
  }
}
