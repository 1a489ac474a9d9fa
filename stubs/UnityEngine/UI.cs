// Stands in for Unity's UI, event system and scene manager. It is not Unity's code.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// There are no UI ray casts here: a press is never over a UI object.
    /// </summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>
    /// A load takes effect at the end of the frame. Names are compared without case.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(EngineHost.BuildIndex(sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            if (EngineHost.scenes.ContainsKey(sceneBuildIndex))
                EngineHost.pending = sceneBuildIndex;
            else
                Debug.Log("Scene " + sceneBuildIndex + " couldn't be loaded: it is not in the build");
        }

        public static Scene GetActiveScene() =>
            new Scene { name = EngineHost.scenes[EngineHost.activeScene].name, buildIndex = EngineHost.activeScene };
    }
}
