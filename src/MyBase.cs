using UnityEngine;

/// <summary>
/// The player's base that the enemies walk to.
/// </summary>
public class MyBase : MonoBehaviour
{
    public float hp;
    public float hpMax;

    // rate: 0~1 of hpMax, e.g. 0.4 heals 40% of the full hp.
    public void heal(float rate)
    {
        hp = Mathf.Clamp(hp + rate * hpMax, 0, hpMax);
    }
}
