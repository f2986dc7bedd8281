/*
 * Settings panel with a music toggle, a volume slider, a close button and a quit-game button. The
 * toggle and slider listeners write straight to the Player singleton and its music source. Show
 * copies Player.StopMusic back into the toggle so the panel opens on the stored state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PDSetPanel : CarUIBase
{
    private CarUIButton mBtnSure;
    private CarUIButton mBtnQuit;
    private Toggle mToggle;
    private Slider mSlider;

    protected override void OnCreate()
    {
        if (mToggle == null)
        {
            mToggle = transform.FindChild("Toggle").GetComponent<Toggle>();
            // The listener ignores its bool argument; SetMusicOn reads mToggle.isOn itself.
            mToggle.onValueChanged.AddListener((a) => {
                SetMusicOn();
            });
        }
        if (mSlider == null)
        {
            mSlider = transform.FindChild("Slider").GetComponent<Slider>();
            mSlider.onValueChanged.AddListener((a) => {
                SetMusicVolume();
            });
        }
        if (mBtnSure == null)
        {
            mBtnSure = GetElement<CarUIButton>("Close");
            mBtnSure.onBindEventClick(ButtonClick);
        }
        if (mBtnQuit == null)
        {
            mBtnQuit = GetElement<CarUIButton>("backGame");
            mBtnQuit.onBindEventClick(ButtonClick);
        }
    }

    public override void Show()
    {
        base.Show();

        // Setting isOn to a different value fires onValueChanged, so this can run SetMusicOn and
        // start or stop the music.
        mToggle.isOn = Player.GetInstance().StopMusic;
    }

    protected override void OnHide()
    {
        base.OnHide();
    }

    private void ButtonClick(GameObject go)
    {
        if (go == mBtnSure.gameObject)
        {
            Hide();
        }
        else if (go == mBtnQuit.gameObject)
        {
            // 退出游戏
            SingletonNoMono<SystemCaller>.Instance.QuitGame();
        }
    }


    /// <summary>
    /// 背景音乐大小设置
    /// </summary>
    private void SetMusicVolume()
    {
        // The slider value is both saved in musicSize and applied to the music source's volume.
        // The slider's range is not set here.
        Player.GetInstance().musicSize = mSlider.value;
        Player.GetInstance()._Music.volume = mSlider.value;
    }

    private void SetMusicOn()
    {
        // A checked toggle means music is off: the listener is disabled, StopMusic is set to true
        // and the source stops. Unchecking reverses all three.
        Player.GetInstance()._Listener.enabled = !mToggle.isOn;
        Player.GetInstance().StopMusic = mToggle.isOn;
        if (Player.GetInstance().StopMusic)
        {
            Player.GetInstance()._Music.Stop();
        }
        else
        {
            Player.GetInstance()._Music.Play();
        }
    }
}
