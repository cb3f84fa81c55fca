// Stand-in for the game engine (Unity): scene loading by name; a load takes effect at the end of
// the frame (Engine.cs).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestLoadAsync(sceneName); }
    }
}
