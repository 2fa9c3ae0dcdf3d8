/*
 * Base for xunit tests that builds GameObjects, collects everything printed to Console into
 * Output, and resets shared state in Dispose. Parallel tests are disabled because Console.Out,
 * PlayerPrefs and Time.timeScale are process-wide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes objects as a scene would, captures what is printed, and cleans up after each test.
/// </summary>
public abstract class UnityTest : IDisposable
{
    /// <summary>
    /// Holds only objects made without a parent; children are not added here.
    /// </summary>
    private readonly List<GameObject> m_listMade = new List<GameObject>();
    private readonly StringWriter m_output = new StringWriter();
    /// <summary>
    /// Captured at construction so Dispose can restore the original writer.
    /// </summary>
    private readonly TextWriter m_console = Console.Out;

    protected UnityTest()
    {
        Application.identifier = "com.jewel.tests";
        PlayerPrefs.DeleteAll();
        Console.SetOut(m_output);
    }

    protected string Output
    {
        get { return m_output.ToString(); }
    }

    protected GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        else
        {
            m_listMade.Add(go);
        }
        return go;
    }

    protected T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    protected static Sprite BlankSprite()
    {
        return Sprite.Create(new Texture2D(98, 98), new Rect(0, 0, 98, 98), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Frames(5) calls Host.RunFrame five times, each with 0.1 seconds.
    /// </summary>
    protected static void Frames(int count, float seconds = 0.1f)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame(seconds);
        }
    }

    public void Dispose()
    {
        m_listMade.ForEach(UnityEngine.Object.Destroy);
        Time.timeScale = 1f;
        Application.platform = RuntimePlatform.LinuxPlayer;
        // Unity's Object.Destroy takes effect at the end of a frame, so a zero-length frame
        // follows the Destroy calls.
        Host.RunFrame(0f);
        PlayerPrefs.DeleteAll();
        Console.SetOut(m_console);
    }
}
