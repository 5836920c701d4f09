/*
 * A click asks cameraObj to show the buy GUI unless a DirectorGarage instance exists; UpdateLabel
 * shows bought minus consumed effects in the EffectCount label.
 */
using UnityEngine;

public class BuyEffect : MonoBehaviour
{
    public GameObject cameraObj;

    void Start()
    {
    }

    void OnClick()
    {
        if (DirectorGarage.instance != null) return;
        
        Debug.Log("Show Buy nos gui");
        if (cameraObj)
            cameraObj.SendMessage("ShowBuyEffectGUI");
    }

    public void SetEffect(string effect)
    {
    }

    public void UpdateLabel()
    {
        int count = PlayerPrefsWrapper.GetInt("EFFECT");
        int used = PlayerPrefsWrapper.GetInt("ConsumedEffect");
        int remaining = count - used;
        // More consumed than bought, such as 3 bought and 5 used, gives -2 and shows 0.
        if (remaining < 0) remaining = 0;
        GameObject effectCount = GameObject.Find("EffectCount");
        if (effectCount != null)
            effectCount.GetComponent<UILabel>().text = remaining.ToString();
    }
	

}
