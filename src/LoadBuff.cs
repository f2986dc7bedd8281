/// <summary>
/// A LoadTable over Resources "txt/Buff", whose cells are read by row and column.
/// </summary>
public class LoadBuff : LoadTable {
	protected override string TablePath { get { return "txt/Buff"; } }
}
