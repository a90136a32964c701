// Stand-in for the Unity engine: the UI components and scene management.
using System.IO;

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }

    public class Image : Component { public Sprite overrideSprite; }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>() ?? gameObject.AddComponent<Image>(); } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        /// <summary>"Assets/Escenas/X.unity" loads scene X at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Host.pendingScene = Path.GetFileNameWithoutExtension(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Host.sceneName }; }
    }
}
