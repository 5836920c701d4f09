/*
 * While onFire is set, fires a flame each time this object moves more than creationDist from the
 * last emission point, lowered by an amount taken from the wheel collider. The flame object is
 * created on first use and then reused.
 */
using UnityEngine;

public class ObjectFlameCreator : MonoBehaviour {

    public bool onFire = false;
    public BackedSkinnedFlame instance;
    public CarWheel carWheel;
    public float creationDist = 1f;
    private Vector3 lastOnFirePos = Vector3.zero;

    void Start() {
    }

    // Update is called once per frame
    void Update () {
        if(onFire==false)
        {
            return;
        }

        //前回炎を出した位置から指定した距離以上離れて移動していたら炎を出す
        if ( Vector3.Distance(this.transform.position, this.lastOnFirePos) > this.creationDist ){
            if (this.lastOnFirePos != Vector3.zero)
            {//0,0,0以下は初回なので炎を出さない

                if (instance == null)
                {
                    instance = BackedSkinnedFlame.CreateInstance();
                }

                // The downward offset is (radius + suspensionDistance / 2) / 2. For example,
                // radius 0.4 and suspension 0.2 give (0.4 + 0.1) * 0.5 = 0.25 units.
                Vector3 pos = this.transform.position;
                //タイヤの丸みの1/3分ほど下に
                Vector3 adjust = Vector3.down * (carWheel.getWheelCollider().radius + carWheel.getWheelCollider().suspensionDistance * 0.5f) * 0.5f;
                instance.FireItUp(pos + adjust);
            }

            //炎出した位置更新
            this.lastOnFirePos = this.transform.position;
        }	
	}
}
