/*
 * Runs the attack state. Attack starts a repeating Thinking tick that, while this soldier lives
 * and its enemy is alive and in reach, keeps the attack animation on, deals damage and faces the
 * target; otherwise it hands control to DEAD or IDLE. Side loops replay hit visuals: SetTx every
 * second for the hero's hits and SetTx2 every AtkTime for monsters hitting the player, and each
 * cancels itself once the enemy is gone. StopThinking cancels all three loops, while a state
 * switch cancels only Thinking.
 */
using UnityEngine;
/// <summary>
/// SoldierAI_Attack
/// </summary>
public class SoldierAI_Attack : SoldierAI 
{
	private Animator curanim;
    private AnimatorStateInfo animinfo;
	
	private GameObject hitEffect;
	// Use this for initialization
	void Start () 
	{
		curanim = GetComponent<Animator>();
	}
	

	/// <summary>
	/// Start attacking
	/// </summary>
	public void Attack()
	{
		BattleEntity entity = soldier.Enemy;
		
		// The hero's attack, whose enemy is not tagged Player, is gated by the tutorial. Outside
		// Xinshou mode, keys 2, 3 and 4 need skill1, skill2 and skill3. Without that skill the
		// hero idles, the prompt under Gameui/Skill1 shows page 0, 1 or 2, and Attack returns
		// before any loop starts.
		if(entity.tag!="Player")
		{
			if(!Player.GetInstance().Xinshou)	
			{
				if(Player.GetInstance().Xinshou_key==1)
				{
					InvokeRepeating( "Thinking", 0, reactionSpeed );
					anim.ForceDo( "Attack", true );
				}
				else 
				if(Player.GetInstance().Xinshou_key==2)
				{
					Player.GetInstance().gameskillKey=true;
					if(!Player.GetInstance().skill1)
					{
						anim.ForceDo( "Idle", true );
						GameObject Gameui=GameObject.Find("Gameui");
						Transform jineng1=Gameui.transform.Find("Skill1");	
						IsXinshou TextPanel= jineng1.GetComponent<IsXinshou>();
						TextPanel.SetXianshi(0);
						return;
					}
					InvokeRepeating( "Thinking", 0, reactionSpeed );
					anim.ForceDo( "Attack", true );
				}
				else 
				if(Player.GetInstance().Xinshou_key==3)
				{
					Player.GetInstance().gameskillKey=true;
					if(!Player.GetInstance().skill2)
					{
						anim.ForceDo( "Idle", true );
						GameObject Gameui=GameObject.Find("Gameui");
						Transform jineng1=Gameui.transform.Find("Skill1");	
						IsXinshou TextPanel= jineng1.GetComponent<IsXinshou>();
						TextPanel.SetXianshi(1);
						return;
					}
					InvokeRepeating( "Thinking", 0, reactionSpeed );
					anim.ForceDo( "Attack", true );
				}
				else 
				if(Player.GetInstance().Xinshou_key==4)
				{
					Player.GetInstance().gameskillKey=true;
					if(!Player.GetInstance().skill3)
					{
						anim.ForceDo( "Idle", true );
						GameObject Gameui=GameObject.Find("Gameui");
						Transform jineng1=Gameui.transform.Find("Skill1");	
						IsXinshou TextPanel= jineng1.GetComponent<IsXinshou>();
						TextPanel.SetXianshi(2);
						return;
					}
					InvokeRepeating( "Thinking", 0, reactionSpeed );
					anim.ForceDo( "Attack", true );
				}
				else
				{
					Player.GetInstance().gameskillKey=true;
					InvokeRepeating( "Thinking", 0, reactionSpeed );
					anim.ForceDo( "Attack", true );
				}
			}
			else
			{
				InvokeRepeating( "Thinking", 0, reactionSpeed );
				anim.ForceDo( "Attack", true );
			}
			
			
		}
		else
		{
			// A monster attacking the player first ticks after 0.2 s and then every reactionSpeed
			// + 0.8 s, which is 1.1 s with the default 0.3.
			InvokeRepeating( "Thinking", 0.2f, reactionSpeed+0.8f );
			anim.ForceDo( "Attack", true );
			Transform musicObject = transform.Find("Music");
			MusicMonster music = musicObject.GetComponent<MusicMonster>();
			music.Play();
			
			//游戏内部攻击特效
			hitEffect=gameObject.transform.Find("Hit").gameObject;
			hitEffect.SetActive(false);
			// Turning Hit off and then on forces a fresh activation even when it was already
			// active.
			hitEffect.SetActive(true);
		}
		
		
		// Visual loops start only against a living enemy; otherwise any SetTx loop is cancelled.
		if(entity!=null &&  entity.life>0)
		{
			if(entity.tag!="Player")
			{
				texiao.SetAttck(false);
				texiao.SetAttck(true);
				InvokeRepeating( "SetTx",0, 1f );
			}
			else
			{
				InvokeRepeating( "SetTx2",0, soldier.AtkTime );
			}
		}
		else
		{
			texiao.SetAttck(false);
			CancelInvoke("SetTx");
		}
	}
	
	
	void SetTx2()
	{
		BattleEntity entity = soldier.Enemy;
			if(entity!=null &&  entity.life>0)
			{
				if(entity.tag=="Player")
				{
					if(IsEnemyAttckable())
					{
						// Once this monster's life is negative, the hit visuals and its Music
						// audio stop and the loop ends.
						if(gameObject.GetComponent<Soldier>().life<0)
						{
							  hitEffect.SetActive(false);
							  CancelInvoke("SetTx2");
							  transform.Find("Music").GetComponent<AudioSource>().Stop();
						}
						else
						{
							 Transform musicObject = transform.Find("Music");
							 MusicMonster music = musicObject.GetComponent<MusicMonster>();
							 music.Play();
						
							 hitEffect.SetActive(false);
							 hitEffect.SetActive(true);
						}
					}
				}
			}
			else
			{
			
				hitEffect.SetActive(false);
				CancelInvoke("SetTx2");
			}
	}
	
	//特效设置
	void SetTx()
	{
		BattleEntity entity = soldier.Enemy;
		if(entity!=null &&  entity.life>0)
		{
			if(entity.tag!="Player"&& IsEnemyAttckable())
			{
				texiao.SetAttck(false);
				texiao.SetAttck(true);
			}
		}
		else
		{
			texiao.SetAttck(false);
			CancelInvoke("SetTx");
		}
	}
	
	
	/// <summary>
	/// Attacking Ticking 1 tick per invoke
	/// </summary>
	private void Thinking()
	{
		// A tick checks this soldier's own death first. A living enemy in reach then gets a hit,
		// and every other case (a dead or missing enemy, or one out of reach) drops to IDLE.
		if(!IsAlive())
		{
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
			return;
		}
		
		//If the target enemy is alive and it is attackable
		if(!IsEnemyDead() &&  IsEnemyAttckable())
		{
			animinfo = curanim.GetCurrentAnimatorStateInfo(0);
			// Re-forces Attack only when layer 0 is not in a state tagged "attack", so a running
			// attack clip is not restarted every tick.
			if (!animinfo.IsTag("attack"))
			{	
				anim.ForceDo( "Attack", true );
			}
			hurt(); //emit harm event
			gameObject.GetComponent<OnTestPosition>().MoveAttack();
			return;
		}
		//switch to idle state when the enemy is dead
		StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
	}
	
	/// <summary>
	/// A player target takes soldier.Power through HarmPlayer; for a monster target HarmMonster is
	/// called with no arguments.
	/// </summary>
	private void hurt()
	{
		BattleEntity target = soldier.Enemy;
		if(target.tag=="Player")
		{
			harm.HarmPlayer(soldier.Power,target);
		}
		else
		{
			harm.HarmMonster();
		}
		transform.LookAt(target.transform.position);
	}
	/// <summary>
	/// Same tick as Thinking, without the animation check or MoveAttack.
	/// </summary>
	private void Thinking2()
	{
		if(!IsAlive())
		{
			StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
			return;
		}
		
		//If the target enemy is alive and it is attackable
		if(!IsEnemyDead() &&  IsEnemyAttckable())
		{
			hurt(); //emit harm event
			return;
		}
		//switch to idle state when the enemy is dead
		StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.IDLE);
	}
	
	/// <summary>
	/// Stop thinking, it will call off when off chasing
	/// </summary>
	public override void StopThinking()
	{
		CancelInvoke("Thinking");
		if(texiao!=null)
		{
			texiao.SetAttck(false);
		}
		CancelInvoke("SetTx");
		CancelInvoke("SetTx2");
	}
	
	/// <summary>
	/// Stop thinking and change AI to another
	/// </summary>
	/// <param name="ai">
	/// A <see cref="SoldierAI_Controller.TRYAI"/>
	/// </param>
	private void StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI ai)
	{
		// Only Thinking is cancelled here; SetTx and SetTx2 keep running until their own checks
		// cancel them.
		CancelInvoke("Thinking");
		aiControl.ChangeAI(ai);
		if(texiao!=null)
		{
			texiao.SetAttck(false);
		}
	}
}
