/*
 * Switches fireworks, sounds and score displays between a zero and a nonzero controlValue. The
 * property setter refreshes as soon as the value changes, while Update also catches edits made
 * straight to the public m_controlValue field by comparing it against last frame's value.
 */
using UnityEngine;
using System;

public class soundFirworksControl : MonoBehaviour {
		[Serializable]
		public class goLevel {
												public int 					level;
												public GameObject[]			objects;
		}
		public 			goLevel[]			rectionObjects;
		public			AnimatedTextureUV[]	fireworks			= new AnimatedTextureUV[0];
		public			GameObject[]		sounds				= new GameObject[0];	
		public			GameObject[]		lowScoreObject		= new GameObject[0];
		public			GameObject[]		hiScoreObject		= new GameObject[0];
		private 		int					l_controlValue		= -1;
		public 			int					m_controlValue;
		public			int					controlValue{
																set{
																		if(m_controlValue != value){
																				m_controlValue = value;
																				update();
																		}
																}
																get{
																		return m_controlValue;
																}
		}
		

		void Start(){

		}
		void update(){
				// Any nonzero value counts as a score: fireworks, sounds and hiScoreObject turn on
				// and lowScoreObject turns off; zero reverses all four.
				bool b = (m_controlValue != 0);
				foreach(AnimatedTextureUV go in fireworks){
						go.gameObject.SetActiveRecursively(b);
						// Index is reset for every firework, including ones just deactivated.
						go.index = -1;
						}
				foreach(GameObject go in sounds){
						go.audio.enabled = b;
				}
				foreach(GameObject go in lowScoreObject){
						go.SetActiveRecursively(!b);
						if(!b){
								AnimatedTextureUV _atu = go.GetComponent<AnimatedTextureUV>();
								if(_atu) _atu.index = -1;
								}
				}
				foreach(GameObject go in hiScoreObject){
						
						go.SetActiveRecursively(b);
						if(b){
								AnimatedTextureUV _atu = go.GetComponent<AnimatedTextureUV>();
								if(_atu) _atu.index = -1;
								}
				}
		}
		void Update () {
				if(l_controlValue != controlValue)
						update();
				l_controlValue = controlValue;
		}
}
