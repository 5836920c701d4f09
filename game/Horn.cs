/*
 * Keeps a looping horn sound playing while the car's control component reports the horn held, and
 * stops it on release.
 */
using UnityEngine;

public class Horn : MonoBehaviour {
    private CarControl carControl;

    public AudioSource aSource;

	// Use this for initialization
	void Start () {

        if (carControl == null)
        {
            carControl = GetComponent<CarControl>();
        }

        if (aSource == null)
        {
            aSource = utiles.findChildByName<AudioSource>(transform, "Horn", false);
        }

        if (aSource != null)
        {
            aSource.Stop();
            // Looping lets one Play call last for the whole hold; the Stop clears any sound
            // already playing at start.
            aSource.loop = true;
        }
	}

	// Update is called once per frame
	void Update () {

        if (carControl == null || aSource == null) return;


        if (carControl.honkHorn)
        {
            if (!aSource.isPlaying)
                aSource.Play();

        }
        else
        {
            if(aSource.isPlaying)
                aSource.Stop();
        }

	}
}
