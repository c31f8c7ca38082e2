// Stand-in for the game engine (not the engine itself): sounds, sprites, the audio mixer's
// snapshots and scene loading. Each prints what a player would hear or see when it changes.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound) => Engine.Print($"sound {sound?.name}");
    }

    public class SpriteRenderer : Component
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                if (value != shown) Engine.Print($"sprite {gameObject.name} {value?.name}");
                shown = value;
            }
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>One of the mixer's snapshots; the one mixer sits at the last one moved to.</summary>
    public class AudioMixerSnapshot : Object
    {
        internal static string current;

        public AudioMixerSnapshot(string name) => this.name = name;

        public void TransitionTo(float timeToReach)
        {
            if (current != name) Engine.Print($"snapshot {name}");
            current = name;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}
