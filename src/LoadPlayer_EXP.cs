/// <summary>
/// A LoadTable over Resources "txt/Player_EXP", answered cell by cell.
/// </summary>
public class LoadPlayer_EXP : LoadTable {
	protected override string TablePath { get { return "txt/Player_EXP"; } }
}
