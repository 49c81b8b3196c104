/*
 * Extends the hurt action so that, after the first hurt the enemy survives outside a coma, its
 * move speed doubles and an effect plays on it.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("EnemyAI")]
public class EnemyAI_SpeedUpAfterHurt : EnemyAI_Hurt
{
	private bool speedUp = false;
	private float accelerationFactor = 2f;
	
	public EnemyAI_SpeedUpAfterHurt()
 	{}
	
	protected override void doHurtInternal()
	{
		if (enemy.isComa())
		{
			return;
		}
		accelerate();
	}

	//called when the first hurt
	private void accelerate()
	{
		if(!speedUp)
		{
			// speedUp limits this to once per task instance: moveSpeed 2 becomes 4, and the
			// agent's speed is set to match.
			enemy.moveSpeed = enemy.moveSpeed * accelerationFactor;
			enemy.agent.speed = enemy.moveSpeed;
			speedUp = true;
			playAloneEffect("AngryEffect", 12f);
		}
	}

	private void playAloneEffect(string effectName, float duration)
	{
		GameObject prefab = CommonUI.loadPrefabFromAssetBundle(BundleFolderName.effect, effectName);
		if(prefab != null)
		{
			GameObject go = GameObject.Instantiate(prefab, enemy.model.transform.position, enemy.model.transform.rotation) as GameObject;
			go.transform.parent = enemy.transform;
			GameObject.Destroy(go, duration);
		}
	}
}
