using UnityEngine;

public class LoadWLWData : MonoBehaviour {
	string[][] Array;
	void Start () {
		TextAsset ta = Resources.Load("txt/wlw_exp", typeof(TextAsset)) as TextAsset;
		// Splitting on '\r' alone leaves the '\n' of each CRLF at the start of the next row.
		string[] a = ta.text.Split('\r');
		Array = new string[a.Length][];
		for (int i = 0; i < a.Length; i++)
			Array[i] = a[i].Split(',');
	}
	
	public string GetDataByRowAndCol(int nRow, int nCol)
	{
		if (Array.Length <= 0)
		{
			return string.Empty;
		}

		if (nRow >= Array.Length)
		{
			return string.Empty;
		}

		// The column bound comes from the row itself; negative indices are not checked.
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

		int RowCount = Array.Length;
		int ColCount = Array[0].Length;

		for (int i = 1; i < RowCount; i++)
		{
			// Ids are compared with the leading '\n' left by the '\r' split, so row 1, which
			// follows the header, matches an id of this form.
			string str = string.Format("\n{0}", nId);
			if (Array[i][0] == str)
			{
				for (int j = 0; j < ColCount; j++)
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
