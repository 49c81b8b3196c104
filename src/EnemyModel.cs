using UnityEngine;

/// <summary>
/// Plays the enemy's actions on the Animator of the model.
/// </summary>
public class EnemyModel : MonoBehaviour
{
    private string actState = "Idle";   // 行走或待机

    public void hurt()
    {
        play("Hurt");
    }

    public void setWalking(bool walking)
    {
        actState = walking ? "Walk" : "Idle";
        play(actState);
    }

    // 受击后恢复行走或待机
    public void recoverActState()
    {
        play(actState);
    }

    public void die()
    {
        play("Die");
    }

    private void play(string state)
    {
        GetComponent<Animator>().Play(state);
    }
}
