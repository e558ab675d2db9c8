// Stand-ins for the Unity namespaces that the scripts import besides UnityEngine.
namespace UnityEngine.Audio { class Unused { } }
namespace UnityEngine.UIElements { class Unused { } }
namespace UnityEngine.SceneManagement { public static class SceneManager { public static void LoadScene(string sceneName) => Engine.next = sceneName; } }
