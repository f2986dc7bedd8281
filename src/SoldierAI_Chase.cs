/*
 * Runs the chase state. Chase points the NavMeshAgent at soldier.Enemy with stoppingDistance set
 * to the attack distance and starts a repeating Thinking tick. Each tick hands off to DEAD if this
 * soldier died, to IDLE if the enemy is dead or missing, or to ATTACK once the enemy is in reach.
 * Otherwise it re-aims the agent at the enemy's current position.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// SoldierAI_Chase
/// </summary>
[RequireComponent(typeof(NavMeshAgent))] 
public class SoldierAI_Chase : SoldierAI 
{
	private NavMeshAgent nav;
	
	/// <summary>
	/// Active
	/// </summary>
	public void Chase()
	{
		// Both start thinking and restart their path; the hero forces Run only when not already
		// in Run.
		if(gameObject.tag == "Player")
		{
			ArrayList players = BattleManager.GetInstance().getPlayer();
			GameObject hero=players[0] as GameObject;	
			
			InvokeRepeating("Thinking", 0, reactionSpeed);
			// nav stays null until the first Chase call fetches it.
			if(nav==null)
			{
				nav = GetComponent<NavMeshAgent>();
			}
			
			
			nav.ResetPath();
			nav.stoppingDistance = soldier.attDistance;
			nav.SetDestination(soldier.Enemy.transform.position);	
			
			if(!hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Run"))
			{
				 anim.ForceDo( "Run", true );
			}
		}
		else
		{
			InvokeRepeating("Thinking", 0, reactionSpeed);
			if(nav==null)
			{
				nav = GetComponent<NavMeshAgent>();
			}
			
			nav.ResetPath();
			nav.stoppingDistance = soldier.attDistance;
			nav.SetDestination(soldier.Enemy.transform.position);	
			
			 anim.ForceDo( "Run", true );
		}
	}
	
	void RunMusic()
	{
		GameObject musicObject = GameObject.Find("Music").gameObject;
		Music  music=musicObject.GetComponent<Music>();
		music.Setrun();
	}
	
	/// <summary>
	/// Thinking
	/// </summary>
	private void Thinking()
	{
		
		if(gameObject.CompareTag("Player"))
		{
			// Before any hand-off check, the hero re-forces Run whenever layer 0 leaves a state
			// tagged "run".
			Manimstateinfo = Manim.GetCurrentAnimatorStateInfo(0);
			if (!Manimstateinfo.IsTag("run"))
			{
				 anim.ForceDo( "Run", true );
			}
		}
		
		
		if(!IsAlive())
		{
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
			return ;
		}
		
		if(IsEnemyDead())
		{
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
			return ;
		}
		
		if(IsEnemyAttckable())
		{
			if(gameObject.tag == "Player")
			{
				// GameHitButton is set only when the hero reaches its enemy.
				Player.GetInstance().GameHitButton = true;
			}
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.ATTACK);
			return ;
		}
		
		BattleEntity entity=soldier.Enemy;
		// Follows the enemy to where it is now.
		nav.SetDestination(entity.transform.position);
		//循环播放
		GameObject musicObject = GameObject.Find("Music2");
		Music2  FindMusic=musicObject.GetComponent<Music2>();
		if(entity.tag != "Player")
		{
			RunMusic();
		}
	}
	
	private void StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI ai)
	{
		CancelInvoke("Thinking");
		CancelInvoke("RunMusic");
		// The agent is halted before the state switch, so the next state starts without a pending
		// move.
		nav.Stop();
		aiControl.ChangeAI(ai);
	}
	
	public override void StopThinking()
	{
		CancelInvoke("Thinking");
		CancelInvoke("RunMusic");
		nav.Stop();
	}
}
