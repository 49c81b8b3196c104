// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UIProgressBar, UIButtonScale, UIPlaySound): they keep their text, sprite name, colour and value.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
}

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UIButtonScale : MonoBehaviour
{
}

public class UIPlaySound : MonoBehaviour
{
}
