/*
 * Keeps one GameData object saved as an XML file through XmlSaver. Awake creates a default object,
 * then Load replaces it with the file's deserialized contents if the file exists, or else writes
 * the defaults out. The folder comes from PlatFormPersistentDataPath, which picks an Android, iOS
 * or other path based on the running platform. Changes to gameData reach disk only when Save runs.
 */
using UnityEngine;
/// <summary>
/// 游戏数据管理
/// </summary>

public class GameDataManager : MonoBehaviour
{
    public GameData gameData;
    private string dataFileName = "config.xml";
    XmlSaver xs = new XmlSaver();
    
    public void Awake()
    {
        // The default object must exist before Load runs, because Load writes it out only when
        // gameData is not null and no file exists yet.
        gameData = new GameData();
        Load();
    }

    //数据存储
    public void Save()
    {               
            //文件路径
            string file = PlatFormPersistentDataPath+"/"+dataFileName;
            //序列化对象
            string data = xs.SerializeObject(gameData, typeof(GameData));
            //向文件中写入数据
            xs.CreateXML(file, data);
    }
     //数据加载
    public void Load()
    {
        //文件路径
        string file = PlatFormPersistentDataPath + "/" + dataFileName;
        //判断文件是否已存在
        if (xs.hasFile(file))
        {
            //加载xml数据
            string date = xs.LoadXML(file);
            //反序列化对象
            GameData realData= xs.DeserializeObject(date, typeof(GameData)) as GameData;
            //赋值
            this.gameData = realData;
        }
        else if(gameData!=null)
        {
            // On a first run there is no file yet, so the defaults are written to create it for
            // later loads.
            this.Save();
        }
    }
    
    /// <summary>
    /// 获取电脑沙盒路径
    /// </summary>
    public static string PCPath
    {
        get
        {
            // Removes the trailing "Assets" of the path, giving the project folder in the editor.
            string path = Application.dataPath;
            // For example, "C:/Game/Assets" becomes "C:/Game/", which keeps the trailing slash.
            if (path.EndsWith("Assets"))
                path = path.Substring(0, path.Length - "Assets".Length);
            return path;
        }
    }
    /// <summary>
    /// 获取Android沙盒路径
    /// </summary>
    public static string AndroidPath
    {
        get
        {
            // Android and iOS both use a GameRes subfolder under persistentDataPath.
            string path = Application.persistentDataPath + "/GameRes";
            return path;
        }
    }
    /// <summary>
    /// 获取IOS沙盒路径
    /// </summary>
    public static string IOSPath
    {
        get
        {
            string path = Application.persistentDataPath + "/GameRes";
            return path;
        }
    }

    /// <summary>
    /// 跨平台获取文件目录
    /// </summary>
    public static string PlatFormPersistentDataPath
    {
        get
        {
            string path = string.Empty;
            // The default branch covers every platform other than Android and iPhone, including
            // the editor and desktop players.
            switch(Application.platform)
            {       
                case RuntimePlatform.Android:
                    path = AndroidPath;
                    break;
                case RuntimePlatform.IPhonePlayer:
                    path = IOSPath;
                    break;
                default:    
                    path =PCPath;
                    break;
            }
            return path;
        }
    }
}
