/// <summary>
/// A LoadTable over Resources "txt/Guanka", answered cell by cell.
/// </summary>
public class LoadGuanka : LoadTable {
	protected override string TablePath { get { return "txt/Guanka"; } }
}
