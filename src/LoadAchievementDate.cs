/*
 * Loads the "txt/AchievementDate" text asset into a jagged array, splitting it into lines on '\r'
 * and into cells on ','. Row 0 is the header. Because lines are split only on '\r', each later row
 * keeps a leading '\n' in its first cell. That is why GetDataByIdAndName looks for "\n" plus the
 * id, then finds the column whose header matches the given name.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class LoadAchievementDate : MonoBehaviour {

    private string[][] rows;
    // Use this for initialization
    void Start () 
    {
        TextAsset file = (TextAsset)Resources.Load("txt/AchievementDate", typeof(TextAsset));
        //以行为单位分割
        string[] lines= file.text.Split('\r');  
        rows = new string[lines.Length][];
        for (int i = 0; i < lines.Length; i++)
        {   
            rows[i] = lines[i].Split(',');
        }

	}

    public string GetDataByRowAndCol(int nRow, int nCol)
    {
        // A row or column past the end of the data returns an empty string instead of throwing.
        if (rows.Length <= 0 || nRow >= rows.Length)
        {
            return string.Empty;
        }
        if (nCol >= rows[nRow].Length)
        {
            return string.Empty;
        }
        return rows[nRow][nCol];
    }

    //nId是主键,用来在第一列查找对应的行，strName用来查找对应的列
    public string GetDataByIdAndName(int nId, string strName)
    {
        if (rows.Length <= 0)
        {
            return string.Empty;
        }
        int nRow = rows.Length;
        // The number of header cells sets how many columns are searched for strName.
        int tRow = rows[0].Length;
        for (int i = 1; i < nRow; ++i)
        {
            string str = string.Format("\n{0}", nId);
            if (rows[i][0] == str)
            {
                for (int j = 0; j < tRow; ++j)
                {
                    if (rows[0][j] == strName)
                    {
                        return rows[i][j];
                    }
                }
            }
        }
        return string.Empty;
    }

    public string GetName(int num)
    {
        // The cells are joined back together with commas, so any leading '\n' in the first cell is
        // kept.
        return string.Join(",", rows[num]);
    }

    public int GetSize()
    {
        return rows.Length;
    }
}
