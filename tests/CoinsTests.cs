/*
 * The level coins counter view bound to a coin source, and the count-up timer, with frames
 * stepped as the engine would.
 */
using System.Reflection;
using Assets.Code.Currency;
using com.tinylabproductions.TLPLib.Data;
using com.tinylabproductions.TLPLib.Reactive;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the counter view as a prefab would, binds it to a Subject, and checks its text, sprite
/// and pulse scale as frames are stepped. It then checks that TimerData moves a Ref to its target
/// in tenths, pinging on each step, and fires done only on a later update. Parallel runs are turned
/// off because Time's deltaTime and its update event are static and shared.
/// </summary>
public class CoinsTests {
  [Fact]
  public void counterViewShowsEachValueAndPulses() {
    var view = new GameObject().AddComponent<LevelCoinsCounterView>();
    var text = view.gameObject.AddComponent<Text>();
    var image = new GameObject().AddComponent<Image>();
    typeof(LevelCoinsCounterView).GetField("_count", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, text);
    typeof(LevelCoinsCounterView).GetField("_image", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, image);
    var source = new Subject<uint>();
    var sprite = new Sprite();
    var init = new LevelCoinsCounterView.Init(view, source, sprite);
    Assert.Same(sprite, image.sprite);

    source.push(7);
    Assert.Equal("7", text.text);
    // After 0.1 s the pulse peaks at 1.2; 0.05 s later it is at 1.05 on the way back, and by 0.25
    // s it rests at 1.
    Time.step(0.1f);
    Assert.Equal(Vector3.one * 1.2f, image.transform.localScale);
    Time.step(0.05f);
    Assert.Equal(1.05f, image.transform.localScale.x, 3);
    Time.step(0.1f);
    Assert.Equal(Vector3.one, image.transform.localScale);

    source.push(8);
    Time.step(0.05f);
    // Disposing in the middle of a pulse: afterwards, a push no longer changes the text, and
    // stepping no longer moves the scale off 1.05.
    init.Dispose();
    Assert.True(view.gameObject.destroyed);
    source.push(9);
    Time.step(0.05f);
    Assert.Equal("8", text.text);
    Assert.Equal(1.05f, image.transform.localScale.x, 3);
  }

  [Theory]
  [InlineData(10, 0)]
  [InlineData(0, 10)]
  public void timerStepsToTargetOverItsDuration(int from, int to) {
    var value = new Ref<int>(from);
    // With 1 as the third argument, the Ref moves a tenth of the way each 0.1 s: 1 ping after 0.15
    // s, 6 after 0.65 s, 10 after 1.05 s.
    var timer = new TimerData(value, to, 1);
    int pings = 0, dones = 0;
    timer.ping += () => pings++;
    timer.done += () => dones++;
    Time.step(0.15f);
    Assert.False(timer.update());
    // Integer division gives -1 for 10 to 0 (value 9) and 1 for 0 to 10 (value 1).
    Assert.Equal((1, from + (to - from) / 10), (pings, value.value));
    Time.step(0.5f);
    timer.update();
    Assert.Equal(6, pings);
    Time.step(0.4f);
    Assert.False(timer.update());
    Assert.Equal((10, to, 0), (pings, value.value, dones));
    // Reaching the target is not yet done; the next update, without another step, returns true and
    // fires done once.
    Assert.True(timer.update());
    Assert.Equal(1, dones);
  }

  [Fact]
  public void timerAtItsTargetIsDoneAtOnce() {
    // When the Ref already equals the target, the first update returns true and fires done.
    var timer = new TimerData(new Ref<int>(4), 4);
    var done = false;
    timer.done += () => done = true;
    Assert.True(timer.update());
    Assert.True(done);
  }
}
