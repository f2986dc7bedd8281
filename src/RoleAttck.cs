using UnityEngine;

/// <summary>
/// On the hero: lets a skill stop the hero's attack thinking whatever state the AI is in.
/// </summary>
public class RoleAttck : MonoBehaviour
{
    public void StopAttctThinking()
    {
        GetComponent<SoldierAI_Attack>().StopThinking();
    }
}
