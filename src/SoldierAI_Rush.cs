/*
 * Sends a soldier toward a random point in targetArea with a NavMeshAgent, polling every
 * reactionSpeed seconds to switch to dead or chase.
 */
using UnityEngine;

[RequireComponent (typeof(UnityEngine.NavMeshAgent))]
public class SoldierAI_Rush : SoldierAI 
{
    public Rect targetArea;
    private NavMeshAgent nav;
    public void Rush()
    {
        aoi.Enable = true;
        InvokeRepeating("Thinking", 0, reactionSpeed);

        if (nav == null)
            nav = GetComponent<NavMeshAgent>();

        Vector3 target = new Vector3();
        // The rect's y range feeds world z, and the height is fixed at 1; a targetArea of
        // (0,0,10,20) gives x in 0..10 and z in 0..20.
        target.x = Random.Range(targetArea.xMin, targetArea.xMax);
        target.y = 1;
        target.z = Random.Range(targetArea.yMin, targetArea.yMax);

        nav.SetDestination(target);
    }

    void Thinking()
    {
        //自己死亡
        if (!IsAlive())
        {
            StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.DEAD);
            return;
        }
        //自己寻找到敌人
        if (SeachingEnemy())
        {
            StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI.CHASE);
        }
    }

    // 关闭脚本运行、停止调用方法，更改AI类型。
    void StopThinkingAndChangeAI(SoldierAI_Controller.TRYAI ai)
    {
        aoi.enabled = false;
        CancelInvoke("Thinking");
        // Stopping the agent halts movement toward the rush point before the next behaviour
        // starts.
        nav.Stop();
        aiControl.ChangeAI(ai);
    }

    public override void StopThinking()
    {
    }
}
