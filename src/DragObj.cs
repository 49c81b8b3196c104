/*
 * Drags the object across the horizontal plane at its current height so it stays under the pointer
 * seen through Camera.main, with optional rounding to whole units and clamping to an x/z box.
 */
using UnityEngine;

public class DragObj : MonoBehaviour
{
    public bool snip;

    //checkRange
    public bool clampRange;
    public float xMin;
    public float zMin;
    public float xMax;
    public float zMax;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private Vector3 _screenPoint;
    public void OnDragStart()
    {
        if (!enabled)
            return;
        // The object's screen depth is kept so that each drag frame can unproject the pointer at
        // that same distance from the camera.
        _screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
    }

    public void OnDrag(Vector2 delta)
    {
        if (!enabled)
            return;
     
        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);
        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(mousePos);
        // The camera position and the unprojected pointer define a ray; intersecting it with the
        // plane at the object's own y keeps the object at its height and directly under the
        // pointer.
        Vector3 currPos = get3rdPoint(worldPoint, Camera.main.transform.position, transform.position.y, snip);
        if (clampRange)
        {
            transform.position = checkRange(currPos);
        }
        else
        {
            transform.position = currPos;
        }
    }

    private Vector3 get3rdPoint(Vector3 p1, Vector3 p2, float y, bool snip)
    {
        float x = p1.x + (p2.x - p1.x) * (y - p1.y) / (p2.y - p1.y);
        float z = p1.z + (p2.z - p1.z) * (y - p1.y) / (p2.y - p1.y);
        if (snip)
        {
            return new Vector3(Mathf.RoundToInt(x), Mathf.RoundToInt(y), Mathf.RoundToInt(z));
        }
        return new Vector3(x, y, z);
    }

    private Vector3 checkRange(Vector3 pos)
    {
        float x = Mathf.Clamp(pos.x, xMin, xMax);
        float z = Mathf.Clamp(pos.z, zMin, zMax);
        return new Vector3(x, pos.y, z);
    }
}
