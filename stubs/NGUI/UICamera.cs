// Stand-in for NGUI's UICamera, UIRoot and UIFollowTarget: the UI camera and touch statics, the list of roots, and a widget kept over a world object.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera mainCamera;
    public static GameObject selectedObject;
    public static GameObject fallThrough;

    void Awake()
    {
        mainCamera = GetComponent<Camera>();
    }
}

public class UIRoot : MonoBehaviour
{
    public static List<UIRoot> list = new List<UIRoot>();

    public int activeHeight = 720;

    void Awake()
    {
        list.Add(this);
    }

    void OnDestroy()
    {
        list.Remove(this);
    }
}

public class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera uiCamera;
    public Camera gameCamera;

    void Update()
    {
        if (target != null && uiCamera != null && gameCamera != null)
            NGUIMath.OverlayPosition(transform, target.position, gameCamera, uiCamera);
    }
}
