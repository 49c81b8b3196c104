// Stand-in for NGUI's UIEventListener: turns the OnClick and OnPress messages into its onClick and onPress handlers.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null) onPress(gameObject, isPressed);
    }

    public static UIEventListener Get(GameObject go)
    {
        return NGUITools.AddMissingComponent<UIEventListener>(go);
    }
}
