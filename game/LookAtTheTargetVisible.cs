/*
 * Turns this object toward target about ten times per second of real time, and only while Update
 * runs. Time is measured with realtimeSinceStartup, so Time.timeScale does not slow the turning.
 */
using UnityEngine;

public class LookAtTheTargetVisible : MonoBehaviour {
    public Transform target;
    private float deltaTime;
    private float lastRealtime;

    /// <summary>
    /// Starting above 0.1 makes the first Update turn the object at once.
    /// </summary>
    private float elapsed = 2;

    void Start() {
    }

    void OnAwake() {
        this.lastRealtime = Time.realtimeSinceStartup;
    }

    private float getRealDeltaTime() {
        float deltaTime = Time.realtimeSinceStartup - this.lastRealtime;
        this.lastRealtime = Time.realtimeSinceStartup;
        return deltaTime;
    }

    void Update() {
        float deltaTime = getRealDeltaTime();
        this.elapsed += deltaTime;
        if (this.elapsed > 0.1f) {
            this.transform.LookAt(this.target);
            this.elapsed = 0;
        }
    }

    void OnBecameVisible() {
        this.enabled = true;
    }

    void OnBecameInvisible() {
        this.enabled = false;
    }
}
