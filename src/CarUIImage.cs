/*
 * Wraps the Image component on the same GameObject, which is fetched on first use, and sets its
 * color and override sprite or toggles the object.
 */
using UnityEngine;
using UnityEngine.UI;


public class CarUIImage : CarUIBase
{
    Image _image;
    public Image image
    {
        get
        {
            if (null == _image)
            {
                _image = GetComponent<Image>();
            }
            return _image;
        }
        set
        {
            _image = value;
        }
    }

    public virtual void SetColor(Color color)
    {
        image.color = color;
    }

    public virtual void SetSprit(Sprite sp)
    {
        image.overrideSprite = sp;
    }

    /// <summary>
    /// Both toggles set the GameObject's active state directly and leave mIsShow untouched, unlike
    /// Show and Hide.
    /// </summary>
    public virtual void SetActive(bool bl)
    {
        gameObject.SetActive(bl);
    }

    public virtual void ShowAndHide(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
