/// <summary>
/// A LoadTable over "txt/MoJingData"; GetSize returns how many pieces the '\r' split made.
/// </summary>
public class LoadMoJingData : LoadTable {
	protected override string TablePath { get { return "txt/MoJingData"; } }

	public int GetSize()
	{
		return rows.Length;
	}
}
