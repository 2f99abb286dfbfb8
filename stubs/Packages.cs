// Stand-in for the game engine's scene manager and its TextMeshPro and Post Processing packages, not
// the packages themselves: scenes are built by the builders that the example registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public static bool operator ==(Scene a, Scene b) => a.name == b.name;
        public static bool operator !=(Scene a, Scene b) => a.name != b.name;
        public override bool Equals(object other) => other is Scene scene && scene == this;
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;

        /// <summary>Destroys every object, then builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in Engine.objects.ToList())
                Object.Destroy(gameObject);
            active = new Scene { name = sceneName };
            // The old objects are gone and the new scene is built before this returns, whereas
            // Unity completes the load on the next frame.
            builders[sceneName]();
        }

        public static Scene GetActiveScene() => active;
        public static Scene GetSceneByName(string name) => new Scene { name = name };
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class PostProcessVolume : Component
    {
        public PostProcessProfile profile = new PostProcessProfile();
    }

    public class PostProcessProfile
    {
        public readonly List<PostProcessEffectSettings> settings = new List<PostProcessEffectSettings>();

        public bool TryGetSettings<T>(out T outSetting) where T : PostProcessEffectSettings
        {
            outSetting = settings.OfType<T>().FirstOrDefault();
            return outSetting != null;
        }
    }

    public class PostProcessEffectSettings
    {
        public bool active = true;
    }

    public class DepthOfField : PostProcessEffectSettings { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
