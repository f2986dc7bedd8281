/*
 * Layer over ObjectBase for game systems. Each lifecycle hook first runs the base hook and then
 * its OnSystem counterpart. Three extra public methods forward level unload, level loaded and
 * application focus events to their own virtual hooks. Subclasses override only the OnSystem
 * methods, which are empty by default.
 */
using UnityEngine;

public abstract class SystemBase : ObjectBase
{
	protected SystemBase()
	{
	}

	protected override void OnInit()
	{
		// The base call comes first, so any ObjectBase hook code runs before the system-specific
		// hook, and the other overrides keep the same order.
		base.OnInit();
		OnSystemInit();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		OnSystemDestroy();
	}

	protected override void OnUpdate(float deltaTime)
	{
		base.OnUpdate(deltaTime);
		OnSystemUpdate(deltaTime);
	}

	protected override void OnFixedUpdate(float deltaTime)
	{
		base.OnFixedUpdate(deltaTime);
		OnSystemFixedUpdate(deltaTime);
	}

	protected override void OnLateUpdate(float deltaTime)
	{
		base.OnLateUpdate(deltaTime);
		OnSystemLateUpdate(deltaTime);
	}

	public void OnLevelGoingUnload()
	{
		OnSystemLevelGoingUnload();
	}

	public void OnLevelWasLoaded(int levelId)
	{
		OnSystemLevelWasLoaded(levelId);
	}

	public void OnApplicationFocus(bool focus)
	{
		OnSystemApplicationFocus(focus);
	}

	protected virtual void OnSystemInit()
	{
	}

	protected virtual void OnSystemDestroy()
	{
	}

	protected virtual void OnSystemUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemFixedUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemLateUpdate(float deltaTime)
	{
	}

	protected virtual void OnSystemLevelGoingUnload()
	{
	}

	protected virtual void OnSystemLevelWasLoaded(int levelId)
	{
	}

	protected virtual void OnSystemApplicationFocus(bool focus)
	{
	}
}
