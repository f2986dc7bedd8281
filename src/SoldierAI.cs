/*
 * Base class for the soldier AI states. Awake caches sibling components and binds the AOI to this
 * soldier, and subclasses run their own repeating Thinking loop with the shared checks.
 * SeachingEnemy stores the AOI's nearest enemy in soldier.Enemy, and the reach and death checks
 * read that field.
 */
using UnityEngine;

[RequireComponent(typeof(BattleEntityAOI))]
[RequireComponent(typeof(SoldierAI_Controller))]
[RequireComponent(typeof(Soldier))]
public abstract class SoldierAI : MonoBehaviour 
{
	protected SoldierAI_Controller aiControl;
	protected Soldier soldier;
	protected BattleEntityAOI aoi;
	private bool inited;
	protected RoleAnimation anim;
	protected Harm harm;
	
	protected SetXianShi texiao;
	protected MostDead most;
	protected  OnGold  gold;
	
	protected  LoseGame  lose;
	protected WinGame win;
	protected Animator Manim;
	protected AnimatorStateInfo Manimstateinfo;
	
	public abstract void StopThinking();
	
	public  float reactionSpeed = 0.3f;
	void Awake()
	{
		Init();
	}
	
	protected void Init()
	{
		if(!inited)
		{
			inited = !inited;
		}
		
		
		anim = GetComponent<RoleAnimation>();
		soldier = GetComponent<Soldier>();
		aiControl = GetComponent<SoldierAI_Controller>();
		aoi = GetComponent<BattleEntityAOI>();
		// Must be set in Awake, before the AOI's Start reads its host's transform.
		aoi.Host = soldier;
		harm=GetComponent<Harm>();
		texiao=GetComponent<SetXianShi>();	
		most=GetComponent<MostDead>();	
		
		gold=GetComponent<OnGold>();	
		lose=GetComponent<LoseGame>();	
		win=GetComponent<WinGame>();	
		Manim = GetComponent<Animator>();
	}
	
	//this method can be called by inherits
	protected bool SeachingEnemy()
	{
		object ent = aoi.getNearest();
		if(ent != null)
		{
			soldier.Enemy = (ent as GameObject).GetComponent<BattleEntity>();
			return true;
		}
		return false;
	}
	
	protected  bool IsEnemyAttckable()
	{
		BattleEntity enemy = soldier.Enemy;
		
		if(enemy == null) return false;
		
		float dist = Vector2.Distance(new Vector2(soldier.transform.position.x,soldier.transform.position.z ),
											new Vector2(enemy.transform.position.x,enemy.transform.position.z));
		
	// Reach adds part of both bodies' size and is measured on the x-z plane. For example,
	// attDistance 2, enemy scale 2 and own scale 1 give 2 + 1.2 + 0.6 = 3.8.
	float maxDis = soldier.attDistance + enemy.transform.localScale.x*0.6f + soldier.transform.localScale.x*0.6f;
		
		if(dist > maxDis)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// A missing enemy counts as dead, and so does life below 1, so 0 or negative life ends the
	/// fight.
	/// </summary>
	protected bool IsEnemyDead()
	{
		BattleEntity entity = soldier.Enemy;
		
		if(entity == null)  return true;
		//target hp
		if(entity.life < 1) return true;
		
		return false;
	}
	
	protected bool IsAlive()
	{
		//soldier hp
		if(soldier.life < 1) return false;
		
		return true;
	}
}
