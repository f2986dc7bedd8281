using UnityEngine;

/// <summary>
/// A data table read from Resources in Start and answered cell by cell, as LoadWLWData does: rows
/// are split on '\r' and cells on ','.
/// </summary>
public abstract class LoadTable : MonoBehaviour {
	protected string[][] rows;

	protected abstract string TablePath { get; }

	void Start () {
		TextAsset file = Resources.Load(TablePath, typeof(TextAsset)) as TextAsset;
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

		if (nCol >= rows[nRow].Length)
		{
			return string.Empty;
		}

		return rows[nRow][nCol];
	}
}
