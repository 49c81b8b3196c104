/*
 * Behavior-tree action that enables the enemy's navigation agent and resumes it toward the
 * player's base with the walk animation on. It runs until the enemy starts dying and then fails;
 * ending the task stops both walking and the agent.
 */
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

[TaskCategory("EnemyAI")]
public class EnemyAI_MoveTowards : Action
{
	private Enemy enemy;
	
	public EnemyAI_MoveTowards()
	{}
	
	public override void OnStart()
	{
		enemy = GetComponent<Enemy>();
		enemy.model.setWalking(true);
		
		
		enemy.agent.enabled = true;
		enemy.agent.Resume();
		enemy.agent.SetDestination(enemy.sceneController.myBase.transform.position);
	}
	
	public override TaskStatus OnUpdate()
	{
		if (enemy.isDying)
		{
			return TaskStatus.Failure;
		}
		
		return TaskStatus.Running;
	}
	
	public override void OnEnd()
	{
		enemy.model.setWalking(false);
		
		enemy.agent.Stop();
	}
}
