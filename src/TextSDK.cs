/*
 * Button handlers, each of which forwards a fixed string code to one SDKEvent method; OnZifei1
 * also sends "0.5" to IsDiaphaneity before its key.
 */
using UnityEngine;

public class TextSDK : MonoBehaviour {
	public SDKEvent _event;

	public void OnA()
	{
		_event.IsLibaoA ("true");
	}

	public void OnB()
	{
		_event.IsLibaoB ("true");
	}

	public void OnC()
	{
		_event.IsLibaoC ("true");
	}

	public void OnD()
	{
		_event.IsLibaoD ("true");
	}

	public void OnBan()
	{
		_event.IsLibaoButtonTouchKey ("2");	//比较特殊 下移界面
	}

	public void OnCloseXia()
	{
		_event.IsLibaoButtonTouchKey ("3");	//比较特殊 下移界面
	}

	public void OnButton1()
	{
		_event.IsLibaoButtonKey ("1");
	}

	public void OnButton2()
	{
		_event.IsLibaoButtonKey ("2");
	}

	public void OnButton3()
	{
		_event.IsLibaoButtonKey ("3");
	}

	public void OnZifei1()
	{
		_event.IsDiaphaneity ("0.5");
		_event.IsZiFeiKey ("2");
	}

	public void OnZifei2()
	{
		_event.IsZiFeiKey ("3");
	}
}
