/*
 * Base for UI pieces on a GameObject. pIsShow, Show and Hide keep mIsShow and the object's active
 * state in step, and they call the OnShow and OnHide hooks that subclasses override. Create runs
 * the OnCreate hook. GetElement finds a child and AddElement clones one, and each returns that
 * child's component of the requested type, adding the component first when it is absent.
 */
using UnityEngine;

public class CarUIBase : MonoBehaviour
{
    protected string mPageName = string.Empty;
    protected bool mIsShow = false;

    public string pPageName
    {
        get
        {
            return mPageName;
        }
        set
        {
            mPageName = value;
        }
    }

    public bool pIsShow
    {
        get
        {
            return mIsShow;
        }
        set
        {
            // Only a change of value runs Show or Hide, so setting the current value again does
            // nothing.
            if (mIsShow != value)
            {
                mIsShow = value;
                if (mIsShow)
                {
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }
    }

    protected virtual void OnCreate()
    {
    }

    public void Create()
    {
        OnCreate();
    }

    protected virtual void OnShow()
    {
    }

    public virtual void Show()
    {
        // An object that is already active returns here, so OnShow runs only on a real switch from
        // inactive to active.
        if (gameObject.activeSelf)
        {
            return;
        }
        mIsShow = true;
        gameObject.SetActive(true);
        OnShow();
    }

    protected virtual void OnHide()
    {
    }

    public virtual void Hide()
    {
        // Hide has no guard like Show's, so OnHide runs on every call, even when the object is
        // already hidden.
        mIsShow = false;
        gameObject.SetActive(false);
        OnHide();
    }

	public virtual T GetElement<T>(string childNode) where T : CarUIBase
	{
		// Find takes a child name or a slash path such as "Panel/Title" below this transform, and
		// returns null when nothing matches.
		Transform tr = transform.Find(childNode);
		if (null == tr)
		{
			return null;
		}
		
		T element = tr.gameObject.GetComponent(typeof(T)) as T;
		if (null == element)
		{
			element = tr.gameObject.AddComponent(typeof(T)) as T;
		}
		element.transform.parent = tr;
		return element;
	}

	public T AddElement<T>(GameObject childNode, string name) where T : CarUIBase
	{
		T element = null;
		
		Transform parent = childNode.transform.parent;
		GameObject newNode = GameObject.Instantiate(childNode, Vector3.zero, Quaternion.identity) as GameObject;
		if (null != parent)
		{
            // Passing false keeps the clone's local values instead of its world pose, and the next
            // lines then reset those values to the identity.
            newNode.transform.SetParent(parent, false);
		}
		newNode.name = name;
		newNode.transform.localPosition = Vector3.zero;
		newNode.transform.localRotation = Quaternion.identity;
		newNode.transform.localScale = Vector3.one;

		element = newNode.GetComponent(typeof(T)) as T;
		if (null == element)
		{
			element = newNode.AddComponent(typeof(T)) as T;
		}
		element.transform.parent = newNode.transform;
		return element;
	}
}
