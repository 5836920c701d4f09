/*
 * When a car collides with this outer area, stops its motion, levels it to its current heading,
 * lifts it by pushupDistance and holds it braked with no throttle or steering.
 */
using UnityEngine;

public class OuterAreaTrigger : MonoBehaviour {

	public float pushupDistance = 2f;
	
	void OnCollisionEnter(Collision collision) {
		CarControl cc = utiles.GetComponetInParent<CarControl>(collision.transform);
		
		if(cc != null){
			cc.rigidbody.velocity = Vector3.zero;
			cc.rigidbody.angularVelocity = Vector3.zero;
			
			cc.transform.localEulerAngles = new Vector3(0, cc.transform.localEulerAngles.y, 0);
			cc.transform.position += new Vector3(0, pushupDistance, 0);
			
			cc.brakeInput = 1;
			cc.motorInput= 0;
			cc.steerInput= 0;
		}
	}
}
