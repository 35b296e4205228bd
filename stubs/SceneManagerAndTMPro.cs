// Plain stand-ins for Unity's scene manager and TextMesh Pro.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.objects = new(Engine.scenes[sceneName]());
            Engine.objects.ForEach(o => o.SendMessage("Start"));
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text;
    }
}
