using UnityEngine;

/// <summary>
/// The track list, loaded from Resources "tracksList".
/// </summary>
public class TrackListData : ScriptableObject
{
	public TrackData[] tracks;

	public static TrackListData Instance
	{
		get { return Get(); }
	}

	public static TrackListData Get()
	{
		return (TrackListData)Resources.Load("tracksList", typeof(TrackListData));
	}

	/// <summary>Matches the name ignoring case; null when none matches.</summary>
	public static TrackData GetDataOf(string track)
	{
		foreach (TrackData t in Get().tracks)
		{
			if (t.name.ToLower() == track.ToLower())
				return t;
		}
		return null;
	}
}
