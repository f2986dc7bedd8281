/// <summary>
/// A LoadTable over Resources "txt/MonsterDate", answered cell by cell.
/// </summary>
public class LoadMonsterDate : LoadTable {
	protected override string TablePath { get { return "txt/MonsterDate"; } }
}
