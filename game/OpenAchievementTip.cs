/*
 * Opens the achievement rules prefab in the main menu view on click, unless an object named
 * Achievmentrules already exists.
 */
using UnityEngine;

public class OpenAchievementTip : MonoBehaviour
{
    void OnClick()
    {
		if (GameObject.Find("Achievmentrules") == null) 
		{
			if (GameObject.Find ("Achievmentrules")) {
				return;
			}

			CreatePrefabCommand.Do (new[]{ "Achievmentrules" }, AddToPoolProperty.AddType.ReplaceLast, "MainMenuView", string.Empty);
		}
	}
}
