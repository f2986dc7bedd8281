/// <summary>
/// A LoadTable over Resources "txt/RoleData", answered cell by cell.
/// </summary>
public class LoadRloeData : LoadTable {
	protected override string TablePath { get { return "txt/RoleData"; } }
}
