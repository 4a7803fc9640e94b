// Stand-in helper shared by the SDK stand-ins: runs their deferred work on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work on later frames for the SDK stand-ins. It lives on a hidden GameObject made on first
/// use, kept across scene loads and made again after the engine host resets.
/// </summary>
public class StubFrames : MonoBehaviour
{
    /// <summary>
    /// A queued piece of work and the frame it was queued on, so it never runs on that frame.
    /// </summary>
    private class Job
    {
        public int frame;
        public Action once;
        public Func<bool> repeat;
    }

    private static StubFrames instance;

    private readonly List<Job> jobs = new List<Job>();

    static StubFrames()
    {
        Host.Resetting += () => instance = null;
    }

    /// <summary>
    /// Runs the action once, in the Update of the next frame.
    /// </summary>
    public static void Later(Action action)
    {
        Get().jobs.Add(new Job { frame = Time.frameCount, once = action });
    }

    /// <summary>
    /// Calls the function in the Update of each frame from the next one on, until it returns false.
    /// </summary>
    public static void EveryFrame(Func<bool> step)
    {
        Get().jobs.Add(new Job { frame = Time.frameCount, repeat = step });
    }

    private static StubFrames Get()
    {
        if (instance == null)
        {
            GameObject holder = new GameObject("StubFrames");
            holder.hideFlags = HideFlags.HideInHierarchy;
            DontDestroyOnLoad(holder);
            instance = holder.AddComponent<StubFrames>();
        }
        return instance;
    }

    void Update()
    {
        // Work added while running waits for the next frame; a snapshot keeps the loop simple.
        foreach (Job job in jobs.ToArray())
        {
            if (job.frame >= Time.frameCount)
            {
                continue;
            }
            // Taken off first, so work that throws is not run again; the engine logs the error.
            jobs.Remove(job);
            if (job.once != null)
            {
                job.once();
            }
            else if (job.repeat())
            {
                jobs.Add(job);
            }
        }
    }
}
