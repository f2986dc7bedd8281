using UnityEngine;

public class LoadShopInfo : MonoBehaviour
{
    /** Row  表示行 Col  列**/
    string[][] Array;
    // Use this for initialization
    void Start()
    {


        TextAsset readAlldateFromCSV = Resources.Load("txt/Shop", typeof(TextAsset)) as TextAsset;


        string[] Row = readAlldateFromCSV.text.Split('\r');


        Array = new string[Row.Length][];

        for (int i = 0; i < Row.Length; i++)
        {

            Array[i] = Row[i].Split(',');

        }
    }


    /// <summary>
    /// 通过行和列查找数据
    /// </summary>
    /// <returns>The data by row and col.</returns>
    /// <param name="nRow">行数</param>
    /// <param name="nCol">列数</param>
    public string GetDataByRowAndCol(int nRow, int nCol)
    {
        if (Array.Length <= 0 || nRow >= Array.Length)
        {
            return string.Empty;
        }

        if (nCol >= Array[nRow].Length)
        {
            return string.Empty;
        }

        return Array[nRow][nCol];
    }

    public string GetDataByIdAndName(int nId, string strName)
    {
        if (Array.Length <= 0)
        {
            return string.Empty;
        }

        int nRowCount = Array.Length;
        int nColCount = Array[0].Length;

        for (int i = 1; i < nRowCount; i++)
        {
            string id = string.Format("\n{0}", nId);
            if (Array[i][0] == id)
            {
                for (int col = 0; col < nColCount; col++)
                {
                    if (Array[0][col] == strName)
                    {
                        return Array[i][col];
                    }
                }
            }
        }

        return string.Empty;
    }

    public string GetName(int num)
    {
        string name = string.Join(",", Array[num]);
        return name;
    }

    public int GetSize()
    {
        return Array.Length;
    }
}
