using UnityEngine;
using System;
using System.Xml.Serialization;

public class LoadAchievementDate : MonoBehaviour {

    private string[][] Array;
    // Use this for initialization
    void Start () 
    {
        // Rows are split on '\r' only, so every row after the first keeps its leading '\n'.
        TextAsset m = (TextAsset)Resources.Load("txt/AchievementDate", typeof(TextAsset));
        //以行为单位分割
        string[] CharacterArray= m.text.Split('\r');  
        Array = new string[CharacterArray.Length][];
        for (int i = 0; i < CharacterArray.Length; i++)
        {   
            Array[i] = CharacterArray[i].Split(',');
        }

	}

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

    //nId是主键,用来在第一列查找对应的行，strName用来查找对应的列
    public string GetDataByIdAndName(int nId, string strName)
    {
        if (Array.Length <= 0)
        {
            return string.Empty;
        }
        int nRow = Array.Length;
        int tRow = Array[0].Length;
        for (int i = 1; i < nRow; ++i)
        {
            // The key includes "\n" because of how lines are split; row 0 is the header and is
            // skipped.
            string str = string.Format("\n{0}", nId);
            if (Array[i][0] == str)
            {
                for (int j = 0; j < tRow; ++j)
                {
                    if (Array[0][j] == strName)
                    {
                        return Array[i][j];
                    }
                }
            }
        }
        return string.Empty;
    }

    public string GetName(int num)
    {
        return string.Join(",", Array[num]);
    }

    public int GetSize()
    {
        return Array.Length;
    }
}
