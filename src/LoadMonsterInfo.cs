/// <summary>
/// A LoadTable over Resources "txt/MonsterInfo", answered cell by cell.
/// </summary>
public class LoadMonsterInfo : LoadTable {
	protected override string TablePath { get { return "txt/MonsterInfo"; } }
}
