/*
 * Plays one randomly chosen child Animation every 1.2 to 1.5 seconds. Start searches children
 * including inactive ones, but caches only Animations whose GameObject reports active.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomAnimation : MonoBehaviour
{

    List<Animation> animationsCache = new List<Animation>();
    Animation[] animations;
    int count;
    float intervalDelay;
    float nextTime;

    void Start()
    {
        animations = GetComponentsInChildren<Animation>(true);

        for (int index = 0; index < animations.Length; ++index)
        {
            if (animations[index].gameObject.active)
                animationsCache.Add(animations[index]);
        }

        Debug.Log(animationsCache.Count);
        nextTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > nextTime && animationsCache.Count > 0)
        {
            int index = Random.Range(0, animationsCache.Count);
            animationsCache[index].Play();
            // Adding to nextTime rather than to Time.time keeps the schedule steady even when
            // frames are late.
            nextTime += Random.Range(1.2f, 1.5f);
        }
    }

}
