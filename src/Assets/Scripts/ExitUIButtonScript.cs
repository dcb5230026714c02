/*
 * Quits the application on Enter, keypad Enter, Space or Escape, or when the pointer goes down on
 * this UI element; both key branches do the same thing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ExitUIButtonScript : MonoBehaviour, IPointerDownHandler
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Space))
        {
            Application.Quit();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Application.Quit();
    }
}
