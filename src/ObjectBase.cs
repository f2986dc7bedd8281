/*
 * Abstract lifecycle base in which each public method only forwards to a protected virtual hook.
 * Callers drive the lifecycle, and subclasses override the hooks, which do nothing by default.
 */
using UnityEngine;

/// <summary>
/// 方法的调用统一使用
/// public
/// void Operation();
/// 调用顺序		Init - Update - Destroy
/// </summary>
public abstract class ObjectBase
{
	protected ObjectBase()
	{
	}

	public void Init()
	{
		OnInit();
	}

	public void Destroy()
	{
		OnDestroy();
	}

	public void Update(float deltaTime)
	{
		OnUpdate(deltaTime);
	}

	public void FixedUpdate(float deltaTime)
	{
		OnFixedUpdate(deltaTime);
	}

	public void LateUpdate(float deltaTime)
	{
		OnLateUpdate(deltaTime);
	}

	protected virtual void OnInit()
	{
	}

	protected virtual void OnDestroy()
	{
	}

	protected virtual void OnUpdate(float deltaTime)
	{
	}

	protected virtual void OnFixedUpdate(float deltaTime)
	{
	}

	protected virtual void OnLateUpdate(float deltaTime)
	{
	}
}
