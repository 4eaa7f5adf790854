/*
 * Spins a wheel about its Z axis in whole-segment ticks and stops it on a chosen segment. Init
 * resets the rotation and stores the callback. StartTurn computes the final angle and starts
 * SpinTheWheel, which eases toward that angle along AnimationCurve, then clears Spinning and
 * reports the index.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;
using DG.Tweening;
using com.bribevex.Common;

public class ZhuanPanControl : MonoBehaviour
{
    //当前是否正在旋转
    public bool Spinning = false;
    public AnimationCurve AnimationCurve;
    int _index = 0;//索引
    int _count = 0;//总数
    float _everyAngle = 0;//每个之间的角度
    float _currentIndex = 0;//当前运行的索引
    Action<int> _endAction;

    /// <summary>
    /// 初始化
    /// </summary>
	public void Init(Action<int> endAction = null)
    {
        _endAction = endAction;
        transform.eulerAngles = Vector3.zero;
        _currentIndex = 0;
    }

    /// <summary>
    /// 开始转动
    /// </summary>
    public void StartTurn(int randomTime, int index, int count)
    {
        if (Spinning)
        {
            return;
        }
        _index = index;
        _count = count;
        _everyAngle = MathUtils.CircleDegree / count;
        // With count 8, randomTime 3 and index 2, the wheel turns three full circles plus two
        // eighths in the negative direction. randomTime also sets the spin's duration.
        float overAngle = -MathUtils.CircleDegree * randomTime - index * _everyAngle;

        StartCoroutine(SpinTheWheel(randomTime, overAngle));
    }

    //指针开始转动
    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        Spinning = true;
        var timer = 0f;
        var startAngle = transform.eulerAngles.z;
        var nextAngle = 0f;//预估目标Angle（相对 startAngle）
        while (timer < time)
        {
            // The wheel moves only when the eased angle is at least one segment past the last
            // step, and then by just one segment per frame, giving a ticking motion. _currentIndex
            // counts those ticks and wraps at _count.
            var angle = (maxAngle - startAngle) * AnimationCurve.Evaluate(timer / time);
            var offset = Math.Abs(angle - nextAngle);
            if (offset >= _everyAngle)//当超过VAngle要切换时
            {
                //预估
                nextAngle -= _everyAngle;
                transform.eulerAngles = new Vector3(0, 0, startAngle + nextAngle);
                _currentIndex++;
                if (_currentIndex >= _count)
                {
                    _currentIndex = 0;
                }
            }

            //更目标
            timer += Time.deltaTime * 1.2f;
            yield return null;
        }
        
        _currentIndex = _index;
        // The stepped angle trails the eased one by up to a segment, so this final snap lands the
        // wheel exactly on the chosen segment.
        transform.eulerAngles = new Vector3(0, 0, maxAngle);
        Spinning = false;
        _endAction?.Invoke(_index);
    }

    

}
