/*
 * Loads the Resources text asset "txt/Shop" into a jagged array of comma-separated cells when
 * Start runs. The lookup methods read that array, so they only work after Start. Row 0 is treated
 * as a header of column names by GetDataByIdAndName.
 */
using UnityEngine;

public class LoadShopInfo : MonoBehaviour
{
    /** Row  表示行 Col  列**/
    string[][] rows;
    // Use this for initialization
    void Start()
    {


        TextAsset readAlldateFromCSV = Resources.Load("txt/Shop", typeof(TextAsset)) as TextAsset;


        // Splitting only on '\r' leaves the '\n' of a "\r\n" line ending at the front of each
        // following line. The id lookup below depends on this.
        string[] lines = readAlldateFromCSV.text.Split('\r');


        rows = new string[lines.Length][];

        for (int i = 0; i < lines.Length; i++)
        {

            rows[i] = lines[i].Split(',');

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
        // An empty table, or a row or column past the end, yields an empty string instead of
        // throwing.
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

    public string GetDataByIdAndName(int nId, string strName)
    {
        if (rows.Length <= 0)
        {
            return string.Empty;
        }

        int nRowCount = rows.Length;
        int nColCount = rows[0].Length;

        // Row 0 is the header, so the search starts at row 1.
        for (int i = 1; i < nRowCount; i++)
        {
            // Adds the leading '\n' left by the split. For example, id 5 matches a first cell of
            // "\n5" on any data row.
            string id = string.Format("\n{0}", nId);
            if (rows[i][0] == id)
            {
                for (int col = 0; col < nColCount; col++)
                {
                    // The column whose header equals strName supplies the result. If no header
                    // matches, the search moves on and may end with an empty string.
                    if (rows[0][col] == strName)
                    {
                        return rows[i][col];
                    }
                }
            }
        }

        return string.Empty;
    }

    public string GetName(int num)
    {
        // Rejoins a row's cells with commas. This rebuilds the line as split, including any
        // leading '\n'.
        string name = string.Join(",", rows[num]);
        return name;
    }

    public int GetSize()
    {
        return rows.Length;
    }
}
