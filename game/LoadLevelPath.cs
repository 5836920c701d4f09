/*
 * Marks one starting path of this level as unlocked, then checks each listed path button against
 * saved progress and turns the unlocked ones into active buttons.
 */
using UnityEngine;

public class LoadLevelPath : MonoBehaviour
{
    public GameObject[] paths;
    public string initialUnlockedPath = "Curve";
    
    // Use this for initialization
    void Start()
    {
        // Keys combine this object's name and the path name, e.g. "Level1_Curve Path_Status";
        // checkPlayerProgress builds the same form, so the two must stay in step.
        string pathToCheck = this.gameObject.name + "_" + initialUnlockedPath + " Path_Status";

        PlayerProgress.UnlockLevel( pathToCheck );
        
        checkPlayerProgress();
    }

    public void checkPlayerProgress()
    {
        for(int idx = 0; idx < paths.Length; idx++)
        {
            string pathToCheck = this.name + "_" + paths[idx].name + " Path_Status";

            bool unlocked = PlayerProgress.IsUnlocked(pathToCheck);
            
			if (unlocked)
            {   
                Debug.Log("unlockpath: " + pathToCheck);

                foreach (Transform t in paths[idx].transform)
                {
                    if (t.name == "LockLabel")
                    {
                        UILabel lbl = t.GetComponent<UILabel>();
                        // Clearing the text hides the lock marker; only the first child named
                        // LockLabel is touched.
                        lbl.text = string.Empty;
                        break;
                    }
                }

                UIButtonScale btn = paths[idx].GetComponent<UIButtonScale>();
                btn.hover = new Vector3(1.1f, 1.1f, 1.1f);
                btn.pressed = new Vector3(1.05f, 1.05f, 1.05f);

                UIButtonMessageParam btnParam = paths[idx].GetComponent<UIButtonMessageParam>();
                // Enabling it here lets an unlocked button send its message; this method never
                // disables it.
                if(btnParam)
                    btnParam.enabled = true;
            }

        }
    }
}
