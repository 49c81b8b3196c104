// Stand-in for NGUI's UICenterOnChild: CenterOn keeps the centred child and calls onCenter.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);

    public float springStrength = 8f;
    public OnCenterCallback onCenter;
    public GameObject centeredObject;

    public void CenterOn(Transform target)
    {
        centeredObject = target != null ? target.gameObject : null;
        if (onCenter != null) onCenter(centeredObject);
    }
}
