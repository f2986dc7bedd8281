/// <summary>
/// A LoadTable over Resources "txt/SkillDate", answered cell by cell.
/// </summary>
public class LoadSkillDate : LoadTable {
	protected override string TablePath { get { return "txt/SkillDate"; } }
}
