/*
 * Switches a soldier between idle, chase, attack and dead behaviours, each a component on the same
 * GameObject. Start looks them up and enters idle. ChangeAI calls the chosen behaviour's entry
 * method and remembers it, so StopAI can halt that behaviour later.
 */
using UnityEngine;

public class SoldierAI_Controller : MonoBehaviour 
{
    public enum TRYAI
    {
        IDLE,
        CHASE,
        ATTACK,
        DEAD
    }
    SoldierAI_IDLE ai_idle = null;
    SoldierAI_Chase ai_chase = null;
    SoldierAI_Attack ai_attack = null;
    SoldierAI_Dead ai_dead = null;
    SoldierAI currentAI = null;

    void Start() 
    {
        ai_idle = GetComponent<SoldierAI_IDLE>();
        ai_chase= GetComponent<SoldierAI_Chase>();
        ai_attack= GetComponent<SoldierAI_Attack>();
        ai_dead = GetComponent<SoldierAI_Dead>();

        ChangeAI(TRYAI.IDLE);
    }

    /// <summary>
    /// If the requested component is absent, nothing is called and currentAI keeps its previous
    /// value.
    /// </summary>
    public void ChangeAI(TRYAI ai)
    {
        switch (ai)
        {
            case TRYAI.IDLE:
				if (ai_idle!=null) 
				{
					ai_idle.Idle();
					currentAI = ai_idle;
				}
            break;
            case TRYAI.CHASE:
				if (ai_chase!=null) 
				{
					ai_chase.Chase();
					currentAI = ai_chase;
				}
            break;
            case TRYAI.ATTACK:
				if (ai_attack!=null) 
				{
					ai_attack.Attack();
					currentAI = ai_attack;
				}
            break;
            case TRYAI.DEAD:
				if (ai_dead!=null) 
				{
					ai_dead.Dead();
					currentAI = ai_dead;
				}
            break;
        }
    }

    //客户端停止士兵控制器的调用抢占敌人模块，但不影响该士兵的正常逻辑如 伤害，死亡等
    public void StopAI()
    {
        currentAI.StopThinking();
    }
    //客户端启动士兵控制器的调用抢占敌人模块
    public void RunAI()
    {
        // Restarting always re-enters the idle state, whatever state was stopped.
        ChangeAI(TRYAI.IDLE);
    }
}
