using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Coroutiner
    {
    public static Coroutine StartCoroutine(IEnumerator iterationResult)
        {
         // Each call gets its own host object, so routines started from static code run without
         // needing a scene MonoBehaviour.
         GameObject coroutineGO = new GameObject("Coroutiner");

        CoroutinerInstance corutiner = coroutineGO.AddComponent(typeof(CoroutinerInstance)) as CoroutinerInstance;
        // The returned Coroutine belongs to the host, so yielding on it waits for the whole
        // routine.
        return corutiner.ProcessWork(iterationResult);
    }
}

public class CoroutinerInstance : MonoBehaviour
{
    public Coroutine ProcessWork(IEnumerator iterationResult)
    {
       return StartCoroutine(DestroyWhenComplete(iterationResult));
    }

    public IEnumerator DestroyWhenComplete(IEnumerator iterationResult)
    {
        // Waiting on the nested routine delays destroying the host until the routine has finished.
        yield return StartCoroutine(iterationResult);
        Destroy(gameObject);
    }
}
