/// <summary>
/// A drift club.
/// </summary>
public class DriftClub
{
	public DriftClubInfo club_info;
}
