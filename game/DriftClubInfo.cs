/// <summary>
/// A drift club's owner and points.
/// </summary>
public class DriftClubInfo
{
	public string ownerId;
	public int point;
}
