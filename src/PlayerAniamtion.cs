/*
 * EntityAnimation declares string-keyed animation commands, and RoleAnimation implements them on
 * an Animator fetched on first use: Do sets a bool parameter and ForceDo plays a state directly.
 */
using UnityEngine;

public abstract class EntityAnimation : MonoBehaviour
{
    protected Animator _animator = null;


    public abstract void Do(string name_, bool isDo_ = true);
    public abstract void ForceDo(string name_, bool isDo_ = true);

    protected virtual void Start()
    {
        _animator = null;
    }
}

public class RoleAnimation : EntityAnimation	//角色动作控制脚本
{
    public override void Do(string name_, bool isDo_ = true)
    {
        if (!_animator)
        {
            _animator = GetComponent<Animator>();
        }
        if (_animator)
        {
            _animator.SetBool(name_, isDo_);
        }
    }

    public override void ForceDo(string name_, bool isDo_ = true)
    {
        if (!_animator)
        {
            _animator = GetComponent<Animator>();
            // With no Animator on the object the call does nothing, just as Do skips SetBool.
            if (!_animator) return;
        }
        if (isDo_)
            _animator.Play(name_);
        else
            _animator.Play("Idle");
    }
}
