// A stand-in for the Unity engine: cameras on a fixed screen, animation by clip name, sound, and the
// renderers, materials and texts. Nothing is drawn; a sound played is printed by its clip's name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    /// <summary>A plain orthographic projection: orthographicSize world units from the centre to the top.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float unitsPerPixel => orthographicSize / (Screen.height / 2f);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 offset = new Vector3(pos.x - Screen.width / 2f, pos.y - Screen.height / 2f, 0f) * unitsPerPixel;
            return new Ray(transform.position + transform.rotation * offset, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / unitsPerPixel + Screen.width / 2f, local.y / unitsPerPixel + Screen.height / 2f, local.z);
        }
    }

    public enum QueueMode
    {
        CompleteOthers
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    /// <summary>Clips are known by name only and loop until another is played.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>The default clip, which Play() plays.</summary>
        public string clip;

        /// <summary>The clip playing now, or null.</summary>
        public string playing { get; private set; }

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                    states[name] = new AnimationState();
                return states[name];
            }
        }

        public bool Play()
        {
            return Play(clip);
        }

        public bool Play(string animation)
        {
            playing = animation;
            return animation != null;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            playing = animation;
        }

        /// <summary>The clips here loop and never complete, so a clip queued behind another never starts.</summary>
        public AnimationState PlayQueued(string animation, QueueMode queue)
        {
            return this[animation];
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material;
        public int sortingOrder;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class TextMesh : Component
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
