/*
 * Keeps the GameObject carrying this component alive across scene loads.
 */
using UnityEngine;

public class NotDestroy : MonoBehaviour
{
    protected void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
