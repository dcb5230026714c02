// A stand-in for the Unity engine's Events, EventSystems and SceneManagement namespaces.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData;

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        private static Scene _active;
        public static event Action<Scene> sceneLoaded;
        public static Scene GetActiveScene() => _active;

        // Loads at once; the program builds the scene on sceneLoaded.
        public static void LoadScene(int sceneBuildIndex)
        {
            // Old objects are only deactivated, not destroyed as in Unity.
            Engine.scene.ForEach(o => o.SetActive(false));
            Engine.scene.Clear();
            sceneLoaded?.Invoke(_active = new Scene(sceneBuildIndex));
        }
    }
}
