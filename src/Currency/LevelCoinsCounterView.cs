/*
 * Shows the number of coins collected in a level beside a coin image and pulses the image on every
 * change. An Init object binds the view to an observable coin count. It sets the sprite, builds
 * one scale tween from the current scale up to 1.2 times, and replays it on each emitted value.
 * Disposing it stops the tween, ends the subscription and destroys the view's game object.
 */
using JetBrains.Annotations;
using com.tinylabproductions.TLPLib.dispose;
using com.tinylabproductions.TLPLib.Extensions;
using com.tinylabproductions.TLPLib.Reactive;
using com.tinylabproductions.TLPLib.Tween.fun_tween;
using UnityEngine;
using UnityEngine.UI;
using IDisposable = System.IDisposable;

namespace Assets.Code.Currency {
  public class LevelCoinsCounterView : MonoBehaviour {
    [SerializeField, NotNull] private Text _count;
    [SerializeField, NotNull] private Image _image;

    public class Init : IDisposable {
      private readonly IDisposableTracker tracker = new DisposableTracker();
      private readonly LevelCoinsCounterView backing;

      public Init(LevelCoinsCounterView backing, IObservable<uint> collectedCoins, Sprite gameCoinSprite) {
        this.backing = backing;
        backing._image.sprite = gameCoinSprite;

        // The tween starts from the image's current local scale, so an image scaled in the editor
        // pulses relative to its own size.
        var tweener = backing._image.transform.tweenScale(
          backing._image.transform.localScale, Vector3.one * 1.2f, Eases.quadIn, duration: 0.1f
        );
        var manager = tweener.managed(TweenManager.Loop.singleYoYo);
        // The stop action is tracked alongside the coin subscription, so one Dispose of the
        // tracker ends both.
        tracker.track(
          new Subscription(() => manager.stop())
        );
        collectedCoins.subscribe(tracker, coins => {
          backing._count.text = coins.ToString();
          manager.play(true);
        });
      }

      public void Dispose() {
        tracker.Dispose();
        Object.Destroy(backing.gameObject);
      }
    }
  }
}
