/*
 * Passes messages to Unity's console, with Log as information and Error as errors.
 */
using UnityEngine;

public static class Logger
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void Error(string message)
    {
        Debug.LogError(message);
    }
}
