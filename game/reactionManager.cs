/*
 * Shows each group of objects whose level the clamped 0–100 controlValue has reached, refreshing
 * only on frames where the value changed.
 */
using UnityEngine;
using System;

public class reactionManager : MonoBehaviour {
		[Serializable]
		public class goLevel {
												public int 					level;
												public GameObject[]			objects;
		}
		public 			goLevel[]			rectionObjects;
		public 			int					controlValue;
		/// <summary>
		/// Starting at -1, outside the clamped range, forces a refresh on the first frame.
		/// </summary>
		private 		int					l_controlValue	= -1;

		void update(){
				foreach(goLevel scoreLevel in rectionObjects){
						// A group with level 50 shows at 50 and above and hides below.
						bool b = (controlValue >= scoreLevel.level);
						foreach(GameObject go in scoreLevel.objects){
								go.SetActiveRecursively(b);
								if(b){
										AnimatedTextureUV _atu = go.GetComponent<AnimatedTextureUV>();
										if(_atu) _atu.index = -1;
										}
						}
				}
		}

		void Update () {
				controlValue = Mathf.Clamp(controlValue,0,100);
				if(l_controlValue != controlValue)
						update();
				l_controlValue = controlValue;
		}
}
