// The host's part: runs the frames, 30 a second, and hands a player's taps, pointer and keys to the
// stand-in engine, as Unity's player and its event system would.
using System;
using UnityEngine;

public static class Host
{
    public const float FrameSeconds = 1f / 30f;

    /// <summary>Loads the first scene, with no input held.</summary>
    public static void Start(string scene)
    {
        Input.mouseHeld = false;
        Input.touches.Clear();
        Engine.build = Scenes.Build;
        Engine.Load(scene);
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameSeconds); i++)
            Engine.Frame(FrameSeconds);
    }

    /// <summary>Taps a button during a frame; false when it is not on screen.</summary>
    public static bool Click(string name)
    {
        bool shown = false;
        Engine.Frame(FrameSeconds, () =>
        {
            if (!Scenes.buttons.TryGetValue(name, out var button) || !button.obj.activeInHierarchy)
                return;
            shown = true;
            try
            {
                button.onClick();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        });
        return shown;
    }

    public static void Press(float x, float y) => Pointer(x, y, TouchPhase.Began);

    public static void Move(float x, float y) => Pointer(x, y, TouchPhase.Moved);

    public static void Release() => Pointer(Input.mousePosition.x, Input.mousePosition.y, TouchPhase.Ended);

    /// <summary>The keyboard's button, down for one frame.</summary>
    public static void Key(string buttonName)
    {
        Input.buttonsDown.Add(buttonName);
        Engine.Frame(FrameSeconds);
    }

    /// <summary>The mouse, or finger 0 on Android, for one frame.</summary>
    static void Pointer(float x, float y, TouchPhase phase)
    {
        bool wasDown = Input.mouseHeld;
        Input.mouseHeld = phase == TouchPhase.Began || (wasDown && phase == TouchPhase.Moved);
        Input.mousePosition = new Vector3(x, y, 0f);
        Input.touches.Clear();
        if (Application.platform == RuntimePlatform.Android && (wasDown || Input.mouseHeld))
            Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase });
        Engine.Frame(FrameSeconds);
    }
}
