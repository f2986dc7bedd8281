/*
 * Idle behaviour that polls every reactionSpeed seconds and switches to dead or chase through the
 * controller.
 */
using UnityEngine;

public class SoldierAI_IDLE : SoldierAI
{
    public void Idle()
    {
        aoi.Enable = true;
        InvokeRepeating("Thinking", 0, reactionSpeed);
        anim.ForceDo("Idle");
    }

    void Thinking()
    {
        // While ISBingDong or ISXuanyun is set, the tick does nothing, so no state change happens.
        if (soldier.ISBingDong || soldier.ISXuanyun)
            return;
        SeachingEnemy();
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
        // Cancelling the repeating Thinking before ChangeAI stops this component from firing more
        // transitions after it leaves idle.
        CancelInvoke("Thinking");
        aiControl.ChangeAI(ai);
    }

    public override void StopThinking()
    {
        aoi.enabled = false;
        CancelInvoke("Thinking");
    }
}
