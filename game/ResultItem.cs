/*
 * Fills one result row from a GetScorePlayer3 entry: the player's name, a rank taken from the list
 * position, the score, and a flag texture chosen by country code. A null entry hides the row by
 * flattening its vertical scale.
 */
using UnityEngine;

public class ResultItem : BetterListItem
{
	public UILabelDynamic rank;
	public UILabelDynamic name;
	public UILabelDynamic points;
	public UITextureDynamic flag;
	private GetScorePlayer3 result;
	private int resultIndex = -1;
	private void Awake()
	{
		base.Awake();
	}

	public void Setup(GetScorePlayer3 res, int itemIndex)
	{
		// Setup may run before Unity calls Awake, so it initializes the item itself.
		if(!inited)
		{
			Awake();
		}
		result = res;
        resultIndex = itemIndex;
        if(result != null)
        {
			transform.localScale = targetScale;
			name.TextKey = result.name;
			// Ranks are 1-based, so item index 0 shows rank 1.
			rank.TextKey = (resultIndex + 1).ToString();
			points.TextKey = result.score.ToString();
			SetFlag(result.country_code);
        }
        else
        {
			transform.localScale = new Vector3(transform.localScale.x , 0f ,transform.localScale.z) ;
        }
    }

    private void SetFlag(string country_code)
    {
			if(!string.IsNullOrEmpty(country_code))
			flag.File = "flags/flag_" + country_code;
    }
}
