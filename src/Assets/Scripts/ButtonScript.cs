using UnityEngine;

public class ButtonScript : MonoBehaviour
{
    public GameObject door;
    private DoorScript _doorScript;

    // Start is called before the first frame update
    private void Start()
    {
        _doorScript = door.GetComponent<DoorScript>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        _doorScript.AddActiveButton(this);
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        _doorScript.RemoveActiveButton(this);
    }
}
