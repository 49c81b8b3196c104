// Stand-in for NGUI's NGUITools and NGUIMath: the sound volume, child creation and removal, and placing a widget over a world point.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume = 1f;

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Transform t = go.transform;
        t.SetParent(parent.transform);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        // The prefab's own scale is kept here, whereas NGUI's AddChild resets the child's local
        // scale to one.
        t.localScale = prefab.transform.localScale;
        go.layer = parent.layer;
        return go;
    }

    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null) comp = go.AddComponent<T>();
        return comp;
    }

    public static void DestroyChildren(Transform t)
    {
        foreach (Transform child in t) Object.Destroy(child.gameObject);
    }
}

public static class NGUIMath
{
    public static void OverlayPosition(Transform trans, Vector3 worldPos, Camera worldCam, Camera myCam)
    {
        Vector3 viewport = worldCam.WorldToViewportPoint(worldPos);
        trans.position = myCam.ViewportToWorldPoint(viewport);
    }
}
