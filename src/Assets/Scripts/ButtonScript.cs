/*
 * Counts colliders overlapping this trigger, registering the button with the door's script on
 * every entry and unregistering it only once the count returns to zero.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public GameObject door;
    private DoorScript _doorScript;
    private int _pressing;

    // Start is called before the first frame update
    private void Start()
    {
        _doorScript = door.GetComponent<DoorScript>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        _pressing++;
        _doorScript.AddActiveButton(this);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (--_pressing == 0) _doorScript.RemoveActiveButton(this);
    }
}
