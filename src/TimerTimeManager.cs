/*
 * Keeps string-keyed count-up timers that report a base value plus elapsed whole seconds to a
 * callback about once per real second. It mirrors CountDownTimeManager but has its own static
 * list. Tick here never removes entries and ignores IsOverTime, so a timer keeps reporting past
 * its duration until RemoveFromTimeCalc is called. As with the countdowns, nothing updates unless
 * Tick is called regularly.
 */
using System.Collections.Generic;
using static com.bribevex.ManagerMediator;
using com.bribevex.Common;
using static com.bribevex.Common.ConfigManager;
using com.bribevex.SDK;
using com.bribevex.Context.SSS;
using com.bribevex.Context.UI;
using UnityEngine;
using Object = UnityEngine.Object;

public class TimerTimeManager : Singleton<TimerTimeManager>
{
  public delegate void TimeCalcIntDelegate(int seconds);

  private float _timeCalcLastTime = 0;

  private class TimeCalc
  {
    public string key;
    public bool IsOverTime;
    public float StartTime;
    public float OverTimeDuration;
    public int DelegateMode;
    public TimeCalcIntDelegate TimeCalcInt_Delegate;

    public TimeCalc(string key)
    {
      this.key = key;
    }

    public TimeCalc()
    {
    }

    /// <summary>
    /// Kept apart from CountDownTimeManager's list because each manager nests its own TimeCalc
    /// class, so equal keys in the two managers do not clash.
    /// </summary>
    public static readonly List<TimeCalc> TimeCalcList = new List<TimeCalc>();

    public static bool ContainsKey(string key)
    {
      for (var i = 0; i < TimeCalcList.Count; i++)
      {
        if (TimeCalcList[i].key == key)
        {
          return true;
        }
      }

      return false;
    }

    public static TimeCalc GetTimeCalc(string key)
    {
      if (ContainsKey(key) == false)
      {
        return null;
      }

      for (var i = 0; i < TimeCalcList.Count; i++)
      {
        var timeCalc = TimeCalcList[i];
        if (timeCalc.key == key)
        {
          return timeCalc;
        }
      }

      return TimeCalcList[0];
    }
  }

  /// <summary>
  /// 停止计时器
  /// </summary>
  private void StopCalc(string key)
  {
    if (TimeCalc.ContainsKey(key) == false)
    {
      return;
    }

    TimeCalc.GetTimeCalc(key).IsOverTime = true;
    TimeCalc.GetTimeCalc(key).StartTime = -1;
  }

  /// <summary>
  /// 获取计时器已计时的时间
  /// </summary>
  /// <returns>The calc time.</returns>
  /// <param name="key">Key.</param>
  public float GetCalcTime(string key)
  {
    if (TimeCalc.ContainsKey(key) == false)
    {
      return -1;
    }

    if (TimeCalc.GetTimeCalc(key).StartTime >= 0)
    {
      return Time.realtimeSinceStartup - TimeCalc.GetTimeCalc(key).StartTime;
    }

    return -1;
  }

  private bool IsTimeCalcKeyExist(string key)
  {
    return TimeCalc.ContainsKey(key);
  }


  /// <summary>
  ///  计时器，每秒检测时间，以duration加已计时秒数执行intDelegate
  /// </summary>
  /// <param name="key">Key.</param>
  /// <param name="duration">Duration.</param>
  /// <param name="intDelegate">Int delegate.</param>
  public bool AddEveryDelegateToTimeCalc(string key, float duration, TimeCalcIntDelegate intDelegate = null)
  {
    // Adding a key again restarts it from zero elapsed time, with the new base value and callback.
    if (IsTimeCalcKeyExist(key))
    {
      RemoveFromTimeCalc(key);
    }

    if (TimeCalc.ContainsKey(key))
    {
      return false;
    }

    if (intDelegate != null)
    {
      // The callback first receives the truncated base value, for example 30 for 30.9, even if
      // that value is then rejected.
      intDelegate((int) duration);
    }

    // Only negative values are refused, so a base of 0 starts a plain elapsed-seconds counter.
    if (duration < 0)
    {
      return false;
    }

    TimeCalc.TimeCalcList.Add(new TimeCalc
    {
      key = key,
      IsOverTime = true,
      StartTime = -1,
      OverTimeDuration = duration,
      TimeCalcInt_Delegate = intDelegate,
      DelegateMode = 1,
    });
    StartCalc(key);
    return true;
  }

  public string AddEveryDelegateToTimeCalc(float duration, TimeCalcIntDelegate intDelegate = null)
  {
    var key = GuidGenerator.GenerateGUID(ObjectType.CountDown).ToString();
    AddEveryDelegateToTimeCalc(key, duration, intDelegate);
    return key;
  }

  /// <summary>
  /// 开始计时器
  /// </summary>
  private void StartCalc(string key)
  {
    if (TimeCalc.ContainsKey(key) == false)
    {
      return;
    }

    TimeCalc.GetTimeCalc(key).IsOverTime = false;
    TimeCalc.GetTimeCalc(key).StartTime = Time.realtimeSinceStartup;
  }

  /// <summary>
  ///  从时间计算管理器中移除key
  /// </summary>
  /// <param name="key">Key.</param>
  public bool RemoveFromTimeCalc(CountDownTimeDefine.CountDownType key)
  {
    // Uses the CountDownType member name as the key. Adding has no enum overload here, so callers
    // must pass that name as a string for the keys to match.
    return RemoveFromTimeCalc(key.ToString());
  }

  /// <summary>
  ///  从时间计算管理器中移除key
  /// </summary>
  /// <param name="key">Key.</param>
  public bool RemoveFromTimeCalc(string key)
  {
    StopCalc(key);
    if (TimeCalc.ContainsKey(key) == false)
    {
      return false;
    }

    TimeCalc.TimeCalcList.Remove(TimeCalc.GetTimeCalc(key));
    return true;
  }

  /// <summary>
  /// Runs at most one pass per real second, measured with Time.realtimeSinceStartup.
  /// </summary>
  public void Tick(float deltaTimeInSecond)
  {
    if (Time.realtimeSinceStartup - _timeCalcLastTime < 1)
    {
      return;
    }

    List<TimeCalc> runningList = new List<TimeCalc>();

    foreach (var timeCalc in TimeCalc.TimeCalcList)
    {
      // Unlike CountDownTimeManager.Tick, this filter does not check IsOverTime, so only a stopped
      // or removed entry drops out.
      if (timeCalc.DelegateMode == 1 && timeCalc.StartTime >= 0.0)
      {
        runningList.Add(timeCalc);
      }
    }

    for (int i = 0; i < runningList.Count; i++)
    {
      if (Time.realtimeSinceStartup - runningList[i].StartTime > runningList[i].OverTimeDuration)
      {
        runningList[i].IsOverTime = true;
      }

      if (null != runningList[i].TimeCalcInt_Delegate)
      {
        // Reports the truncated base plus the truncated elapsed time: base 30 at elapsed 5.7
        // reports 35. The value keeps rising after the duration is exceeded.
        runningList[i].TimeCalcInt_Delegate((int) runningList[i].OverTimeDuration +
                                            (int) GetCalcTime(runningList[i].key));
      }
    }

    _timeCalcLastTime = Time.realtimeSinceStartup;
  }
}
