/*
 * Registers each focus area in the static FocusAreas list while it exists and animates a Size that
 * shrinks from maxSize to minSize. The limits and speed come from the first DrawFocuseArea found,
 * which is cached in a static field. Setting Visible to true restarts the shrink.
 */
using UnityEngine;

public class FocusAreaClass : MonoBehaviour 
{
	public enum HintAlign
	{
		Top,
		Center,
		bottom,
	};
	#region Fields

	public static System.Collections.Generic.List<FocusAreaClass> FocusAreas = new System.Collections.Generic.List<FocusAreaClass>();

	#region Public

	public Transform minObject;
	public Transform maxObject;	
	public string hintText;

	public bool Visible
	{
		get{ return mVisible; }
		set
		{
			if(mVisible == value) return ;
			mVisible = value;
			if (mVisible)
				OnEnable ();
		}
	}

	#endregion
	private Transform target;
	private float maxSize = 100f;
	private float minSize = 20f;
	private float Speed = 300f;
	public float Size = 20f;
	public float hintOffset;
	public HintAlign hintAlign = HintAlign.Center;
	#region Private
	private bool mVisible = true;
	private Transform mTrans;
	#endregion

	static DrawFocuseArea dfa;

	#endregion

	#region Methods

	#region Mono Callbacks

	void Start()
	{
		if (minObject == null) 
		{
			// Falls back to children named Min and Max when these are not assigned.
			minObject = utiles.findChildByName<Transform>(this.gameObject,"Min",false);
		}
		if (maxObject == null) 
		{
			maxObject = utiles.findChildByName<Transform>(this.gameObject,"Max",false);
		}
		FocusAreas.Add (this);
	}

	void Update()
	{	
		// With the default Speed of 300 at 60 fps, Size drops by 5 per frame, so it goes from 100
		// to 20 in 16 frames.
		Size = Mathf.MoveTowards(Size, minSize, Time.deltaTime * Speed);
	}


	#endregion

	#region Events

	void OnEnable()
	{
		if (dfa == null)
			dfa = FindObjectOfType(typeof(DrawFocuseArea)) as DrawFocuseArea;
		if(dfa)
		{
			maxSize = dfa.maxSize;
			minSize = dfa.minSize;
			Speed  = dfa.Speed;
			mTrans = transform;
			target = dfa.cam.transform;
		}

		Size = maxSize;
	}

	void OnDestroy()
	{
		FocusAreas.Remove (this);
	}

	#endregion

	#endregion
}
