// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): at the end of the frame every
// object not kept by DontDestroyOnLoad is destroyed and the scene the host registered under that
// name (Engine.RegisterScene) is built.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
