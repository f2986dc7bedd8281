/*
 * Loads the CSV text asset txt/ItemDate in Start into a jagged array of rows and cells. It answers
 * lookups by row and column or by ID and header name; lookups work only after Start has run.
 */
using UnityEngine;
/// <summary>
/// 宝箱道具表格的读取类
/// </summary>
public class LoadItemInfo: MonoBehaviour
{
    private string[][] rows;
    // Use this for initialization
    void Start()
    {
        TextAsset bindata = Resources.Load("txt/ItemDate", typeof(TextAsset)) as TextAsset;
        // Splitting on '\r' alone leaves the '\n' of each CRLF line ending at the start of every
        // following row, which GetDataByIdAndName relies on.
        string[] data = bindata.text.Split(new char[] { '\r' });
        rows = new string[data.Length][];
        for (int i = 0; i < data.Length; i++)
        {
            rows[i] = data[i].Split(new char[] { ',' });
        }
    }
    //获取指定行列
    public string GetDataByRowAndCol(int nRow, int nCol)
    {
        // Rows and columns out of range return an empty string; negative indices are not checked.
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
    //根据Id、名字获取某行某列
    public string GetDataByIdAndName(int nId, string strName)
    {
        if (rows.Length <= 0)
        {
            return string.Empty;
        }
        int nRow = rows.Length;
        int nCol = rows[0].Length;
        // Row 0 is the header, so data rows start at 1. The first column is matched against the ID
        // with that leading '\n' prepended, and the first header cell equal to strName picks the
        // column. No match gives an empty string.
        for (int i = 1; i < nRow; i++)
        {
            string s = string.Format("\n{0}", nId);
            if (rows[i][0] == s)
            {
                for (int j = 0; j < nCol; j++)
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
        // Rebuilds the row's line text, including any leading '\n'.
        return string.Join(",", rows[num]);
    }

    public int GetSize()
    {
        return rows.Length;
    }
}
