/*
 * Behavior-tree action that stops the enemy's agent and plays its hurt animation, then after one
 * second clears isHurting and, unless the enemy is dying, runs the subclass hook, restores the
 * animation state and resumes the agent; OnUpdate reports Running until isHurting is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("EnemyAI")]
public class EnemyAI_Hurt : Action
{
	protected Enemy enemy;
	
	public EnemyAI_Hurt()
	{}
	
	public override void OnStart()
	{
		enemy = GetComponent<Enemy>();
		StartCoroutine(doHurtTask());
	}
	
	public override TaskStatus OnUpdate()
	{
		if(enemy.isHurting)
		{
			return TaskStatus.Running;
		}
		else
		{
			return TaskStatus.Success;
		}
	}
	
	public override void OnEnd()
	{}
	
	protected virtual void doHurtInternal()
	{}
	private IEnumerator doHurtTask()
	{
		enemy.agent.Stop();
		enemy.model.hurt();
		yield return new WaitForSeconds(1f);
		
		enemy.isHurting = false;
		if(!enemy.isDying)
		{
			doHurtInternal();
			enemy.model.recoverActState();
			enemy.agent.Resume();
		}
	}
}
