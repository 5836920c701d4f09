/*
 * Holds the list of mode entries in an asset loaded from the Resources path "modesList" and looks
 * entries up by name or by index. Each static method loads the asset itself, so callers need no
 * instance.
 */
using UnityEngine;

public class ModeListData : ScriptableObject {
	public ModeData[] modes;
	
	public string getModeReadableName(string mode)
	{
		foreach (ModeData m in modes) 
		{
			// The match is exact and case-sensitive, and the first match wins; if nothing matches,
			// the result is an empty string.
			if(m.name==mode) return m.readableName;
		}
		return string.Empty; 
	}
	
	public static ModeListData Get(){
		string path = "modesList";		
		ModeListData data=(ModeListData)Resources.Load(path, typeof(ModeListData));
		return data;
	}
	public static ModeData GetDataOf(string mode){
		string path = "modesList";		
		ModeListData data=(ModeListData)Resources.Load(path, typeof(ModeListData));
		
		foreach (ModeData m in data.modes) {
			// Unlike getModeReadableName, this match ignores case, so "Race" matches "race"; if
			// nothing matches, the result is null.
			if(m.name.ToLower()==mode.ToLower()) { 
				return m; 
			} 
		}
		
		return null;
	}
	
	public static ModeData GetDataAt(int index){
		if(index<0){ Debug.LogError("ModeData index less than 0"); return null;}
		
		string path = "modesList";		
		ModeListData data=(ModeListData)Resources.Load(path, typeof(ModeListData));
		
		// With three modes, index 3 logs an error and returns null.
		if(index>=data.modes.Length){ Debug.LogError("ModeData index is out of range"); return null;}
		
		return data.modes[index];
	}
}
