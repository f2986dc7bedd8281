using UnityEngine;
using System.Collections;

/// <summary>
/// BattleEntityAOI
/// </summary>
public class BattleEntityAOI : MonoBehaviour {
	
	
	//the state of AOI
	private bool enable;
	public bool Enable{
		get{  return enable;  }
		set{  enable = value;  }
	}
	
	//host of the AOI
	private BattleEntity ent;
	public BattleEntity Host{ set{ ent = value;}}
	private Transform entTransform;
	
	//scanning period
	public float thinkingTime = 2f;
	//The range of scanning
	public float radius = 20f;
	
	//find a nearest enemy
	private BattleEntityCompareByDist comparer;
	
	//the result of scanning
	private ArrayList aoiList = new ArrayList();
	
	void Start()
	{
		entTransform = ent.transform;
		comparer = new BattleEntityCompareByDist(entTransform);
	}
	
	/// <summary>
	/// Scanning environment , do not call this more than per frame!
	/// </summary>
	public void Scanning()
	{
		if(!enable) return;
		aoiList.Clear();
		ArrayList enemies = BattleManager.GetInstance().getEnemies(ent);
		
		
		for(int i = 0; i < enemies.Count; i++)
		{
			GameObject targetObject = enemies[i] as GameObject;
			if(Vector3.Distance(entTransform.position,targetObject.transform.position) < radius)
			{
				AddEntity(enemies[i]);
			}
			
		}
	}
	
	public void AddEntity(object obj)
	{
		aoiList.Add(obj);
	}
	
	public void RemoveEntity(object obj)
	{
		aoiList.Remove(obj);
	}
	
	public ArrayList getAll()
	{
		return null;
	}
	
	/// <summary>
	/// Scans and sorts on each call, so the nearest is always current but cost grows with the enemy
	/// count.
	/// </summary>
	public object getNearest()
	{
		Scanning();
		if(aoiList.Count < 1) return null;
		
		aoiList.Sort(comparer);
		
		return aoiList[0];
	}
	
	public ArrayList GetAOIList()
	{
		return aoiList;
	}
}
