using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On each scene's "IsZiFei" object: shows the host's display switches that SDKEvent keeps in
/// Player (the complaint button, the price text's transparency and hint, the gift button's look,
/// the UI moved down). Start applies them, since the host may send them while another scene is up.
/// </summary>
public class ZiFei : MonoBehaviour {

	public GameObject tousuButton;		//投诉按钮
	public Text zifeiText;				//资费文字
	public GameObject[] zifeiTishi;		//资费提示 ZiFeiKey "1" "2" "3"
	public Image libaoButton;			//礼包按钮
	public Sprite[] buttonSprite;		//按钮样式 Libao_ButtonKey "1" "2" "3"
	public Transform ui;				//界面
	public float xiaYi;					//下移距离

	private Vector3 record;

	void Awake()
	{
		record = ui.localPosition;
	}

	void Start()
	{
		SetShowTouSu();
		InfoZifei();
		InfoButtonSprite();
		InfoButtonkey();
	}

	public void SetShowTouSu()
	{
		tousuButton.SetActive(Player.GetInstance().TousuShow);
	}

	/// <summary>
	/// ZifeiTouMing is "255" (opaque) or a fraction such as "0.5".
	/// </summary>
	public void InfoZifei()
	{
		Player player = Player.GetInstance();
		float alpha = float.Parse(player.ZifeiTouMing);
		if (alpha > 1f)
		{
			alpha = alpha / 255f;
		}
		Color color = zifeiText.color;
		color.a = alpha;
		zifeiText.color = color;

		int key = int.Parse(player.ZiFeiKey) - 1;
		for (int i = 0; i < zifeiTishi.Length; i++)
		{
			zifeiTishi[i].SetActive(i == key);
		}
	}

	public void InfoButtonSprite()
	{
		libaoButton.sprite = buttonSprite[int.Parse(Player.GetInstance().Libao_ButtonKey) - 1];
	}

	//"2" "3" 下移界面
	public void InfoButtonkey()
	{
		string key = Player.GetInstance().Libao_ButtonTouchKey;
		if (key == "2" || key == "3")
		{
			ui.localPosition = new Vector3(record.x, record.y - xiaYi, record.z);
		}
		else
		{
			ui.localPosition = record;
		}
	}
}
