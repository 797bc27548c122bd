/*
 * Schedule creates a hidden host object that survives scene loads on first use and starts one
 * coroutine on it per call. Run waits the delay unless it is zero or less, calls the action, and,
 * when repeat is set, calls it again after every interval for as long as the host lives.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action after a delay, and again every interval when it repeats.
/// </summary>
public class ScheduleManager : MonoBehaviour
{
    private static ScheduleManager _instance;

    public static void Schedule(Action action, float delay, bool repeat, float interval)
    {
        if (_instance == null)
        {
            GameObject tmpGO = new GameObject("[ScheduleManager]");
            DontDestroyOnLoad(tmpGO);
            _instance = tmpGO.AddComponent<ScheduleManager>();
        }
        _instance.StartCoroutine(Run(action, delay, repeat, interval));
    }

    private static IEnumerator Run(Action action, float delay, bool repeat, float interval)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        action();
        while (repeat)
        {
            yield return new WaitForSeconds(interval);
            action();
        }
    }
}
