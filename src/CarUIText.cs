/*
 * Reads and writes the string of the Text component on the same GameObject. The text property
 * finds that component with GetComponent on first use and keeps it until it is replaced through
 * the setter.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文本管理类。
/// </summary>
public class CarUIText : CarUIBase
{
    private Text _text = null;

    public Text text
    {
        get
        {
            if (null == _text)
            {
                _text = GetComponent<Text>();
            }
            return _text;
        }
        set
        {
            _text = value;
        }
    }
	public void SetText(string words)
	{
		text.text = words;
	}

	public string GetText()
	{
		return text.text;
	}

}
