/// <summary>
/// How CreatePrefabCommand adds its screens to a view.
/// </summary>
public class AddToPoolProperty
{
	/// <summary>ReplaceLast: the new screens take the place of the view's last open screen.</summary>
	public enum AddType { ReplaceLast }
}
