/*
 * Behavior-tree action that stops the enemy's agent and plays its hurt animation for one second.
 * Unless the enemy is dying or in a coma, it then turns the enemy sideways and walks it forward
 * for two seconds. OnUpdate keeps returning Running until the coroutine clears isHurting, which
 * happens on every path through it.
 */
using UnityEngine;
using System.Collections;
using BehaviorDesigner.Runtime.Tasks;
using System;
using DG.Tweening;

[TaskCategory("EnemyAI")]
public class EnemyAI_MoveAfterHurt : BehaviorDesigner.Runtime.Tasks.Action
{
	private Enemy enemy;
	
	private const float moveDuration = 2f;
	private const float moveDistance = 1.5f;
	public EnemyAI_MoveAfterHurt()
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
	
	private void doHurtMove()
	{
		Vector3 orientation = enemy.transform.position.x > enemy.sceneController.myBase.transform.position.x ? Vector3.left : Vector3.right;
		Vector3 targetPos = enemy.transform.position + orientation.normalized * moveDistance;
		enemy.lookAt(targetPos);
		Tweener t = enemy.transform.DOMove(targetPos, moveDuration).SetEase(Ease.Linear);
		enemy.model.setWalking(true);
		t.OnComplete(delegate () { 
			enemy.agent.transform.position = targetPos;
			enemy.lookAt(enemy.sceneController.myBase.transform.position);
			enemy.model.setWalking(false);
			enemy.model.recoverActState();

			enemy.isHurting = false;
		});
	}
	
	private IEnumerator doHurtTask()
	{
		enemy.agent.Stop();
		enemy.model.hurt();
		yield return new WaitForSeconds(1f);
		
		
		if(!enemy.isDying && !enemy.isComa())
		{
			//adjust the rotattion to face the base after hurt
			if(enemy.transform.position.x > MainSceneController.current.myBase.transform.position.x)
			{
				// Rotate is relative to the current heading: +90 degrees about Y when the enemy's
				// x exceeds the base's, and -90 otherwise.
				enemy.transform.Rotate(0, 90, 0);
			}
			else
			{
				enemy.transform.Rotate(0, -90, 0);
			}

			enemy.model.setWalking(true);
			float time = 0;
			while(time < moveDuration)
			{
				if(enemy.isComa())
				{
					break;
				}
				// Moves along local forward at agent.speed units per second, so speed 3 covers
				// about 6 units over the 2-second duration; entering a coma ends the walk early.
				float delta = Time.deltaTime * enemy.agent.speed;
				enemy.transform.Translate(0, 0, delta);
				time += Time.deltaTime;
				yield return 0;
			}
			enemy.model.setWalking(false);
			enemy.isHurting = false;
		}
		else
		{
			enemy.isHurting = false;
		}

		
	}
}
