/*
 * Persistent receiver of string values that it copies onto the Player singleton. Start marks its
 * GameObject DontDestroyOnLoad so that the handlers outlive scene changes. Flag handlers turn the
 * text into a bool. Display-related handlers also refresh the ZiFei component on the IsZiFei
 * object unless the Loading scene is current. The remaining handlers store identifier, channel,
 * version and phone strings with no other effect.
 */
using UnityEngine;

    public class SDKEvent : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {
            // Without this, the object and every handler on it would be destroyed by the
            // Application.LoadLevel calls that lead to Loading and MainUI.
            DontDestroyOnLoad(gameObject);
        }

        public void IsLibaoA(string str)
        {
            Player player = Player.GetInstance();
            // The comparison is exact and case-sensitive: only "true" sets the flag, while "True",
            // empty text or null all clear it; libao_B, libao_C, libao_D, TaoZhuangKey and
            // TousuShow follow the same rule.
            if (str == "true")
            {
                player.libao_A = true;
            }
            else
            {
                player.libao_A = false;
            }
        }

        public void IsLibaoB(string str)
        {
            Player player = Player.GetInstance();
            if (str == "true")
            {
                player.libao_B = true;
            }
            else
            {
                player.libao_B = false;
            }
        }

        public void IsLibaoC(string str)
        {
            Player player = Player.GetInstance();
            if (str == "true")
            {
                player.libao_C = true;
            }
            else
            {
                player.libao_C = false;
            }
        }

        public void IsLibaoD(string str)
        {
            Player player = Player.GetInstance();
            if (str == "true")
            {
                player.libao_D = true;
            }
            else
            {
                player.libao_D = false;
            }
        }

        public void IsTaoZhuang(string str)
        {
            Player player = Player.GetInstance();
            if (str == "true")
            {
                player.TaoZhuangKey = true;
            }
            else
            {
                player.TaoZhuangKey = false;
            }
        }


        public void IsTouSuShow(string str)
        {

            Player player = Player.GetInstance();
            if (str == "true")
            {
                player.TousuShow = true;
            }
            else
            {
                player.TousuShow = false;
            }
            // Outside the Loading scene the new value is pushed to the UI at once, so an object
            // named IsZiFei with a ZiFei component must exist there; otherwise Find or
            // GetComponent returns null and the call throws NullReferenceException after the value
            // is already stored on Player.
            if (Application.loadedLevelName != "Loading")
            {
                GameObject.Find("IsZiFei").GetComponent<ZiFei>().SetShowTouSu();
            }
        }

        public void IsDiaphaneity(string str)
        {

            Player player = Player.GetInstance();
            // The value is stored as raw text without parsing, and the same Loading-scene guard
            // applies before InfoZifei runs.
            player.ZifeiTouMing=str;
            if (Application.loadedLevelName != "Loading")
            {
                GameObject.Find("IsZiFei").GetComponent<ZiFei>().InfoZifei();
            }
        }

        public void IsZiFeiKey(string str)
        {

            Player player = Player.GetInstance();
            player.ZiFeiKey=str;
            if (Application.loadedLevelName != "Loading")
            {
                GameObject.Find("IsZiFei").GetComponent<ZiFei>().InfoZifei();
            }
        }

        public void IsLibaoButtonKey(string str)
        {

            Player player = Player.GetInstance();
            // Each button setting triggers its own ZiFei refresh: InfoButtonSprite here and
            // InfoButtonkey for the touch key below.
            player.Libao_ButtonKey = str;
            if (Application.loadedLevelName != "Loading")
            {
                GameObject.Find("IsZiFei").GetComponent<ZiFei>().InfoButtonSprite();
            }
        }

        public void IsLibaoButtonTouchKey(string str)
        {

            Player player = Player.GetInstance();
            player.Libao_ButtonTouchKey = str;
            if (Application.loadedLevelName != "Loading")
            {
                GameObject.Find("IsZiFei").GetComponent<ZiFei>().InfoButtonkey();
            }
        }




        public void Isimei(string str)
        {

            Player player = Player.GetInstance();
            // These five setters only store their string on Player, with no scene check and no UI
            // refresh, so they work in any scene, including Loading.
            player.imei = str;

        }

        public void Isimsi(string str)
        {

            Player player = Player.GetInstance();
            player.imsi = str;

        }

        public void Ismac(string str)
        {

            Player player = Player.GetInstance();
            player.mac = str;

        }

        public void Ischannelid(string str)
        {

            Player player = Player.GetInstance();
            player.channelid = str;

        }

        public void Isversion(string str)
        {

            Player player = Player.GetInstance();
            player.version = str;

        }

        public void ChangeNumber(string str)
        {
            // This second group writes SDK_Phone and the App_-prefixed fields rather than the
            // lower-case fields above, and it too only stores the string.
            Player.GetInstance().SDK_Phone = str;
        }

        public void ChannelId(string str)
        {
            Player.GetInstance().App_ChannelId = str;
        }

        public void Version(string str)
        {
            Player.GetInstance().App_Version = str;
        }

        public void Imsi(string str)
        {
            Player.GetInstance().App_Imsi = str;
        }

        public void Imei(string str)
        {
            Player.GetInstance().App_Imei = str;
        }

    }
