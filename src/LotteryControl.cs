/*
 * Drives a prize wheel whose slots are the highlight objects in Selects, and Init must run first
 * to set the slot count. StartTurn works out how many single-slot steps reach the target after
 * extra laps. A coroutine then steps the highlight, snaps to the target and blinks it, and only
 * after that is Spinning cleared and the end callback given the target index.
 */
using System;
using System.Collections;
using UnityEngine;
using static com.bribevex.ManagerMediator;
using com.bribevex.SDK;

public class LotteryControl : MonoBehaviour
{
  public GameObject[] Selects;
  public bool Spinning = false;
  public AnimationCurve AnimationCurve;
  private int _index;
  private int _currentIndex;
  private int _totalCount;
  private Action<int> _endAction;

  public void Init(int totalCount, Action<int> endAction = null)
  {
    _endAction = endAction;
    _totalCount = totalCount;
    _currentIndex = 0;
    for (var i = 0; i < Selects.Length; i++)
    {
      GameObjectHelper.SetActiveSilent(Selects[i], _currentIndex % _totalCount == i);
    }
  }

  public void StartTurn(int randomTime, int index)
  {
    if (Spinning) return;

    _index = index;

    // The step count is one full lap unless the wheel is already on the target, plus randomTime
    // laps, plus the offset. For example, 8 slots, current 2, target 5 and randomTime 3 give 8 +
    // 24 + 3 = 35.
    var maxIndex = ((_currentIndex == index) ? 0 : _totalCount) + _totalCount * randomTime + index - _currentIndex;
    StartCoroutine(SpinTheWheel(randomTime, maxIndex));
  }

  IEnumerator SpinTheWheel(float randomTime, int maxIndex)
  {
    Spinning = true;
    var delta = 0f;
    var step = 0;
    var time = Time.time;
    while (delta < randomTime)
    {
      if (step < maxIndex && Time.time - time > delta)
      {
        for (var i = 0; i < Selects.Length; i++)
        {
          GameObjectHelper.SetActiveSilent(Selects[i], _currentIndex % _totalCount == i);
        }

        _currentIndex++;
        step++;
        time = Time.time;
      }

      // Each step waits longer than the current delta, which grows with the step count, so the
      // highlight slows down. The loop ends when step reaches maxIndex and delta equals
      // randomTime.
      delta = randomTime / maxIndex * step;
      yield return null;
    }

    _currentIndex = _index;
    for (var i = 0; i < Selects.Length; i++)
    {
      GameObjectHelper.SetActiveSilent(Selects[i], _currentIndex % _totalCount == i);
    }

    SetSelectActive();
  }

  void SetSelectActive()
  {
    var index = 0;
    var active = true;
    TaskQueueManager.StopGroup("SelectActive");
    TaskQueueManager.LoopAction(() =>
    {
      index++;
      active = !active;
      GameObjectHelper.SetActiveSilent(Selects[_index], active);

      // Six toggles at 0.2 s, starting from shown, leave the target shown again when the blinking
      // stops.
      if (index == 6)
      {
        Spinning = false;
        TaskQueueManager.StopGroup("SelectActive");
        if (null != _endAction) _endAction(_index);
      }
    }, () => { return 0.2f; }, groupName: "SelectActive");
  }
}
