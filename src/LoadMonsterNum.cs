/// <summary>
/// A LoadTable over Resources "txt/MonsterNum", answered cell by cell.
/// </summary>
public class LoadMonsterNum : LoadTable {
	protected override string TablePath { get { return "txt/MonsterNum"; } }
}
