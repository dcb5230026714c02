/*
 * Switches this door object's active state when the number of distinct pressed buttons crosses
 * triggerCount. The set ignores duplicates, so a button counts once however many colliders press
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DoorScript : MonoBehaviour
{
    private HashSet<ButtonScript> _activeButtons = new();
    public bool isToggle;
    public bool isInverted;
    public int triggerCount = 1;

    internal void AddActiveButton(ButtonScript button)
    {
        var hadEnoughButtons = _activeButtons.Count >= triggerCount;
        _activeButtons.Add(button);
        var hasEnoughButtons = _activeButtons.Count >= triggerCount;

        // Acts only on the add that reaches the threshold: with triggerCount 2, going from one
        // button to two switches the door, but a third button changes nothing.
        if (!hasEnoughButtons || hadEnoughButtons) return;

        if (isToggle)
            gameObject.SetActive(!gameObject.activeSelf);
        else
            gameObject.SetActive(isInverted);
    }

    internal void RemoveActiveButton(ButtonScript button)
    {
        var hadEnoughButtons = _activeButtons.Count >= triggerCount;
        _activeButtons.Remove(button);
        var hasEnoughButtons = _activeButtons.Count >= triggerCount;

        // Toggle doors ignore releases and keep their last state; other doors return to the
        // opposite of isInverted.
        if (hadEnoughButtons && !hasEnoughButtons && !isToggle) gameObject.SetActive(!isInverted);
    }
}
