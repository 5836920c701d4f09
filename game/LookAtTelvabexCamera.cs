/*
 * Keeps this object turned toward a camera transform every frame, looking the camera up once by
 * object name in Start when none is assigned.
 */
using UnityEngine;

public class LookAtTelvabexCamera : MonoBehaviour {
    public Transform targetCamera;
    public string telvabexCameraName = "MainCamera";

    void Start() {
        if (targetCamera == null) {
            GameObject tmpCameraObj = GameObject.Find(telvabexCameraName);
            // If no object has that name, targetCamera stays null and Update does nothing.
            if (tmpCameraObj) {
                targetCamera = tmpCameraObj.transform;
            }
        }
    }

    void Update() {
        if (targetCamera) {
            transform.LookAt(targetCamera);
        }
    }

    void OnBecameVisible() {
        enabled = true;
    }

    void OnBecameInvisible() {
        enabled = false;
    }
}
