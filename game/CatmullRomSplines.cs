/*
 * Builds a path from added points, storing each point's cumulative distance and its fraction of
 * the total length, and evaluates Catmull-Rom curves through them. Smooth samples
 * GetInterpolatedPoint2 at evenly spaced parameters into smoothedVp, which gets its own distances
 * and fractions. GetSmoothedPoint then interpolates linearly along that sampled list. Points must
 * be added before interpolating, and Smooth must run before GetSmoothedPoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class CatmullRomSplines {

	public class CatmullRomPoint {
		
		public Vector3 point;
		public float distance; // distance from the first point
		public float dt;   // value between 0 and 1 to denote position
		
	}
	
	private List<CatmullRomPoint> vp;
	public List<CatmullRomPoint> smoothedVp;
	private float pathLength;
	
	// time 0 .. 1 for all spline points
	private float delta_t;
	
	public CatmullRomSplines() {
		vp = new List<CatmullRomPoint>();
		pathLength = 0;
	}
	
	public float PathLength {
		get {
			return pathLength;
		}
	}
	
	public void AddPoint(Vector3 v) {
		
		CatmullRomPoint crp  = new CatmullRomPoint();
		crp.point = v;
		
		float distance = 0;
		if(vp.Count>0) {
			// Distance accumulates along the polyline, e.g. points (0,0,0) then (3,4,0) get
			// distances 0 and 5.
			distance = (vp[vp.Count-1].distance + (v - vp[vp.Count-1].point).magnitude);
		}
		crp.distance = distance;
		pathLength = distance;
		
		vp.Add(crp);
		
		delta_t = 1f/vp.Count;
		
		// Every dt is recomputed because pathLength changed; distances 0, 5, 10 give dt 0, 0.5, 1.
		for(int i=0; i<vp.Count; i++) {
			vp[i].dt = vp[i].distance/pathLength;
		}
	}
	
	public void Smooth(int segments) {
		
		smoothedVp = new List<CatmullRomPoint>();
		
		for(int i=0; i<segments; i++) {
			smoothedVp.Add(new CatmullRomPoint());
			// Parameters are i/segments, so with 4 segments the samples are at 0, 0.25, 0.5 and
			// 0.75.
			GetInterpolatedPoint2(i / (float)segments, out smoothedVp[i].point);
			
			if(i>0) {
				smoothedVp[i].distance = (smoothedVp[i].point-smoothedVp[i-1].point).magnitude+smoothedVp[i-1].distance;
			}
		}
		
		// This local shadows the field, so the field pathLength keeps the control-point length.
		float pathLength = smoothedVp[smoothedVp.Count-1].distance;
		
		for(int i=0; i<segments; i++) {
			smoothedVp[i].dt = smoothedVp[i].distance/pathLength;
		}
		
	}
	
	private int bound(int pp) {
		if(pp<0) { return 0; }
		// Clamping repeats the end points as neighbours at either end of the path.
		if(pp>=vp.Count-1) { return vp.Count-1; }
		return pp;
	}
	
	/// <param name="t">0 ... 1</param>
	public void GetInterpolatedPoint(float t, out Vector3 v) {
		

		// Treats control points as evenly spaced in t, each step being delta_t = 1/Count.
		int p = (int)(t/delta_t); // index of closest preceeding vp
		
		int p0=p-1;
		p0=bound(p0);
		int p1=p;
		p1=bound(p1);
		int p2=p+1;
		p2=bound(p2);
		int p3=p+2;
		p3=bound(p3);
		
		float t2 = (t - delta_t*p)/delta_t; // value between 0 and 1 that shows position between this and the next vp
		
		eq(t2, vp[p0], vp[p1], vp[p2], vp[p3], out v);
	
	}
	
	public void GetInterpolatedPoint2(float t, out Vector3 v) {
		
		int p = 0;
		
		int ss = 0;	
		// Leaves p at the last point whose dt is at most t.
		while(vp[ss].dt<=t && ss<vp.Count) {
			p=ss;
			ss++;
			if(ss>=vp.Count) { break; }	
		}
		
		int p0=p-1;
		p0=bound(p0);
		int p1=p;
		p1=bound(p1);
		int p2=p+1;
		p2=bound(p2);
		int p3=p+2;
		p3=bound(p3);
		
		// p2 equals p1 only when p is the last point, so that point is returned as is.
		if(p2==p1) {
			v = vp[p1].point;
			return;
		}
		
		// Example: dt 0.5 and 1 with t = 0.75 gives t2 = 0.5.
		float t2 = (t - vp[p].dt)/(vp[p2].dt-vp[p1].dt); // value between 0 and 1 that shows position between this and the next vp
		
		eq(t2, vp[p0], vp[p1], vp[p2], vp[p3], out v);
	
	}
	
	public void GetSmoothedPoint(float t, out Vector3 v) {
		int p = 0;
		
		int ss = 0;	
		while(smoothedVp[ss].dt<=t && ss<smoothedVp.Count) {
			p=ss;
			ss++;
			if(ss>=smoothedVp.Count) { break; }	
		}
		
		int p2=p+1;
		if(p2>=smoothedVp.Count) {
			v = smoothedVp[p].point;
			return;
		}
		
		float t2 = (t - smoothedVp[p].dt)/(smoothedVp[p2].dt-smoothedVp[p].dt); // value between 0 and 1 that shows position between this and the next vp
		
		v = smoothedVp[p].point + (smoothedVp[p2].point-smoothedVp[p].point)*t2;

	}
	
	
    public int GetNumPoints() 
    { 
            return vp.Count; 
    } 
   
    public Vector3 GetPoint(int n) 
    { 
        return vp[n].point; 
    } 

	#region private
		
	// Catmull-Rom spline
	private void eq(float t, CatmullRomPoint p1, CatmullRomPoint p2, CatmullRomPoint p3, CatmullRomPoint p4, out Vector3 v) {
		
		// At t = 0 only b2 is 1, giving p2; at t = 1 only b3 is 1, giving p3.
		float t2 = t * t;
		float t3 = t2 * t;

		float b1 = .5f * (  -t3 + 2*t2 - t);
		float b2 = .5f * ( 3*t3 - 5*t2 + 2);
		float b3 = .5f * (-3*t3 + 4*t2 + t);
		float b4 = .5f * (   t3 -   t2    );

		v = (p1.point*b1 + p2.point*b2 + p3.point*b3 + p4.point*b4);
	}
	
	
	#endregion
}
