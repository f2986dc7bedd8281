using UnityEngine;

/// <summary>
/// A data table read from Resources in Start and answered cell by cell, as LoadWLWData does: rows
/// are split on '\r' and cells on ','.
/// </summary>
public abstract class LoadTable : MonoBehaviour {
	protected string[][] Array;

	protected abstract string TablePath { get; }

	void Start () {
		TextAsset ta = Resources.Load(TablePath, typeof(TextAsset)) as TextAsset;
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

		if (nCol >= Array[nRow].Length)
		{
			return string.Empty;
		}

		return Array[nRow][nCol];
	}
}
