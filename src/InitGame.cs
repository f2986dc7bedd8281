/*
 * Builds the objects the first scene keeps. One holds GameDataManager, Player and audio, and
 * another carries LoadTXT with its table loaders attached. It then starts UIManager and
 * PurchaseManager and drives their Update and Destroy from this component.
 */
using UnityEngine;

/// <summary>
/// The start of the game: the persistent logic objects of the first scene and the two managers
/// that nothing else starts.
/// </summary>
public class InitGame : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);

        GameObject playerObject = new GameObject("Player");
        GameDataManager data = playerObject.AddComponent<GameDataManager>();
        Player player = playerObject.AddComponent<Player>();
        player.data = data;
        player._danji = true;
        player._object_xinshou = new GameObject("XinShou");
        player._Music = playerObject.AddComponent<AudioSource>();
        player._Listener = playerObject.AddComponent<AudioListener>();

        GameObject tables = new GameObject("LoadTXT");
        // The tables object is a separate root, so it needs its own DontDestroyOnLoad.
        DontDestroyOnLoad(tables);
        // LoadTable reads each file in Start, so the rows exist only after Unity has run those
        // Starts, not during this Awake.
        LoadTXT load = tables.AddComponent<LoadTXT>();
        load.exp = tables.AddComponent<LoadPlayer_EXP>();
        load.role = tables.AddComponent<LoadRloeData>();
        load.wlw = tables.AddComponent<LoadWLWData>();
        load.mdate = tables.AddComponent<LoadMonsterDate>();
        load.minfo = tables.AddComponent<LoadMonsterInfo>();
        load.mnum = tables.AddComponent<LoadMonsterNum>();
        load._skillDate = tables.AddComponent<LoadSkillDate>();
        load.guanka = tables.AddComponent<LoadGuanka>();
        load.itemInfo = tables.AddComponent<LoadItemInfo>();
        load.shopInfo = tables.AddComponent<LoadShopInfo>();
        load.buff = tables.AddComponent<LoadBuff>();
        load.achievementInfo = tables.AddComponent<LoadAchievementDate>();
        load.mojingdata = tables.AddComponent<LoadMoJingData>();

        UIManager.Instance.Init();
        PurchaseManager.Instance.Init();
    }

    void Update()
    {
        // Time.deltaTime is scaled, so both managers get 0 while Time.timeScale is 0, as it is
        // under the lose panel.
        UIManager.Instance.Update(Time.deltaTime);
        PurchaseManager.Instance.Update(Time.deltaTime);
    }

    void OnDestroy()
    {
        UIManager.Instance.Destroy();
        PurchaseManager.Instance.Destroy();
    }
}
