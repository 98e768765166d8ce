using UnityEngine;

public class Drag : MonoBehaviour {

    // While dragged, the piece follows the pointer and keeps its z.
    void OnMouseDrag()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(pos.x, pos.y, transform.position.z);
    }
}
