/*
 * Loads the text asset txt/wlw_exp in Start and splits it into lines on '\r' and cells on ','. It
 * then serves cells by row and column, by ID and header name, or as a row joined back with commas.
 */
using UnityEngine;

public class LoadWLWData : MonoBehaviour {
	string[][] rows;
	void Start () {
		TextAsset file = Resources.Load("txt/wlw_exp", typeof(TextAsset)) as TextAsset;
		string[] lines = file.text.Split('\r');
		rows = new string[lines.Length][];
		for (int i = 0; i < lines.Length; i++)
			rows[i] = lines[i].Split(',');
	}
	
	public string GetDataByRowAndCol(int nRow, int nCol)
	{
		if (rows.Length <= 0)
		{
			return string.Empty;
		}

		if (nRow >= rows.Length)
		{
			return string.Empty;
		}

		// The column bound comes from the row itself; negative indices are not checked.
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

		int RowCount = rows.Length;
		int ColCount = rows[0].Length;

		for (int i = 1; i < RowCount; i++)
		{
			// After the split on '\r', lines after the first begin with \n, so IDs are matched as
			// "\n" + nId.
			string str = string.Format("\n{0}", nId);
			if (rows[i][0] == str)
			{
				for (int j = 0; j < ColCount; j++)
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
		return string.Join(",", rows[num]);
	}
	
	public int GetSize()
	{
		return rows.Length;
	}
}
