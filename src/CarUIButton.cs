/*
 * Image-based button that receives pointer click, down and up events. It plays a button sound on
 * click unless turned off, and shrinks while pressed through a short DOTween scale tween. It
 * forwards each event to a delegate that receives the button's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class CarUIButton : CarUIImage, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    /// <summary>
    /// The pressed scale is the current scale times 0.85, so a (1,1,1) button tweens to
    /// (0.85,0.85,0.85) over 0.1 seconds.
    /// </summary>
    private float ScaleParameter = 0.85f;
    private float ScaleTime = 0.1f;

    private bool useAudio = true;

    protected virtual void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            gameObject.transform.DOScale(gameObject.transform.localScale * ScaleParameter, ScaleTime);
        }
        else
        {
            // On release the button tweens to unit scale, not back to the scale it had before the
            // press.
            gameObject.transform.DOScale(Vector3.one, ScaleTime);
        }
    }

    protected virtual void OnButtonUp()
    {
        OnPress(false);
    }

    protected virtual void OnButtonDown()
    {
        OnPress(true);
    }

    public virtual void onBindEventClick(VoidDelegate vd)
    {
        // Assignment replaces any earlier handler instead of adding to it.
        onClick = vd;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if(useAudio)
        {
            AudioManager.Instance.GetSoundsControl().OnButtom();
        }

        if (onClick != null)
            onClick(gameObject);
    }

    public virtual void onBindEventDown(VoidDelegate vd)
    {
        onDown = vd;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnButtonDown();
        if (onDown != null)
            onDown(gameObject);
    }

    public virtual void onBindEventUp(VoidDelegate vd)
    {
        onUp = vd;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnButtonUp();
        if (onUp != null)
            onUp(gameObject);
    }

    public void SetButtonAudio(bool flag)
    {
        useAudio = flag;
    }

}
