/*
 * Runs one battle scene as a singleton. Awake sets flags on the Player singleton, spawns the hero
 * at a random "R_<room>" marker and sorts this level's spawn entries into a boss list and a
 * regular list. Each RefreshMonsters2 call turns the first regular entry into one wave, placed in
 * a room chosen by GetPosition. InfoBossMonster spawns every boss entry at once and empties that
 * list. Spawned stats are per-level data from Player times per-monster coefficients. _monsters and
 * _players are handed out by reference to AOI scanning and AI, so RefreshPlayer must run before
 * any spawn: it fills _players, sets Player_Position and seeds MovedKey.
 */
using UnityEngine;
using System;  
using System.Collections;
using System.Collections.Generic;

public class BattleManager : MonoBehaviour 
{
	public  GameObject   xinshou;
	public int _maxRoom ;
	public int _monsterRoomCount ;		
	public int _monsterCount;
	
	/// <summary>
	/// Counts RefreshMonsters2 calls; it is read back through GetShuaXinKey.
	/// </summary>
	private int _MonsterShuaXin;
	private static BattleManager instance;
	private static int _factor = 9;
	/// <summary>
	/// Live spawned monsters. getEnemies returns this same list to the hero's AOI, so RemoveSoldier
	/// is what takes a monster out of targeting.
	/// </summary>
	private ArrayList _monsters; 
	/// <summary>
	/// Spawn entries of Type 1 for this level, filled by InfoList and emptied in one go by
	/// InfoBossMonster.
	/// </summary>
	private ArrayList _BossMonsters; 
	private ArrayList _players;
	/// <summary>
	/// Remaining regular spawn entries in table order; RefreshMonsters2 consumes index 0 on each
	/// call.
	/// </summary>
	private ArrayList _listMonsters;
	private int _listNumber;
	private int _bornRoom;
	public DateTime StartTimrSpan;
	
	public int KillMonsterCount=0;
	/// <summary>
	/// Holds the last two rooms used and is seeded with -1 and the hero's room. GetPosition
	/// enqueues one room and dequeues one, so the size stays 2 and each new room differs from both
	/// earlier ones.
	/// </summary>
	Queue MovedKey = new Queue(); 
	
	/// <summary>
	/// Finds the scene's BattleManager on first use and caches it in the static field; if none
	/// exists it logs an error and returns null, and callers then dereference null.
	/// </summary>
	public static BattleManager GetInstance()
	{
        if (instance == null) 
		{
            instance = (BattleManager)FindObjectOfType(typeof(BattleManager));
            if (!instance) 
			{
                Debug.LogError("Can not find the BattleManager,please add it on game object!");
            }
        }
        return instance;
	}
	
	void Awake () 
	{
		Player.GetInstance().Set_Music(false);
		
		Player.GetInstance().Boss_ShuaXin=true;
		Player.GetInstance().skillRole=true;
		
		Player.GetInstance().buffButton=true;
		Player.GetInstance().IsGameJiangli=true;

        // The lists must exist before RefreshPlayer and InfoList add to them.
        _players = new ArrayList();
        _BossMonsters = new ArrayList();
        _listMonsters = new ArrayList();
		_listNumber =0;
		_MonsterShuaXin=0;
		_monsters = new ArrayList();
		RefreshPlayer();
		
		InfoList();
		
		// There are three start paths. With GameBackTexiao, the Yun2 overlay is shown, the hero
		// intro runs after 1.5 s and KaishiGame runs 1 s later. With Xinshou, KaishiGame runs
		// after 1 s. Otherwise only the xinshou object is shown and no wave is started here.
		if(Player.GetInstance().GameBackTexiao)
		{
			GameObject Gameui = GameObject.Find("Gameui");
			GameObject yun=Gameui.transform.Find("Yun").gameObject.transform.Find("Yun2").gameObject;
			yun.SetActive(true);
			
			// Invoke finds methods by name string, so renaming XianShiRole or KaishiGame breaks
			// these calls without a compile error.
			Invoke("XianShiRole",1.5f);
		}
		else if(Player.GetInstance().Xinshou)
		{
			Invoke("KaishiGame",1f);
		}
		else
		{
			xinshou.SetActive(true);
		}

		GameObject musicObject=GameObject.Find("Music2");
		var music=musicObject.GetComponent<Music2>();
		music.SetMusic(0);	

		StartTimrSpan = DateTime.Now;
		Debug.Log("BattleManager started!");
	}
	
	
	/// <summary>
	/// _players[0] is the hero added by RefreshPlayer; this sets its RoleScale flags and queues
	/// XianShiRole 2 s later.
	/// </summary>
	void SetTeXiao()
	{
			GameObject hero=_players[0] as GameObject;
			RoleScale scale=hero.GetComponent<RoleScale>();
			scale.SetScale(false);
			scale.SetRuChang(false);
			scale.SetChuChang(true);
			scale.SetRoleChuChang(false);
			Invoke("XianShiRole",2f);
	}
	
	void XianShiRole()
	{
		GameObject hero=_players[0] as GameObject;	
		RoleScale scale=hero.GetComponent<RoleScale>();
		scale.SetScale(true);
		scale.SetChuChang(false);
		scale.SetChuChang(true);
		
		
		Invoke("KaishiGame",1f);
	}
	
	/// <summary>
	/// Starts the first wave and resets the MoniExp and MoniGold tallies. Clearing GameBackTexiao
	/// makes a later Awake skip the overlay path.
	/// </summary>
	public void KaishiGame()
	{
		RefreshMonsters2();
		
		Player.GetInstance().MoniExp=0;
		Player.GetInstance().MoniGold=0;
		Player.GetInstance().GameBackTexiao=false;
	}
	//生成角色
	public void RefreshPlayer()
	{
		// Random.Range with ints excludes the upper bound, so with _maxRoom 9 the room is 0 to 8.
		// A marker named "R_<room>" must exist for each value.
		_bornRoom  = UnityEngine.Random.Range(0, _maxRoom);			
		Player.GetInstance().Player_Position = _bornRoom;		
		Transform rp = GameObject.Find("R_" + _bornRoom.ToString()).transform;
		string path="Roles/Heros/"+Player.GetInstance().player_roleID.ToString();		
		GameObject player = Instantiate (Resources.Load (path), rp.position, rp.rotation) as GameObject;
        
		Player  pl=Player.GetInstance();
		Soldier  s = player.GetComponent<Soldier>();
		// Role IDs start at 1001, so role 1003 reads Roledata[2]; the hero's stats come from that
		// entry with no level scaling.
		int roleIndex= pl.player_roleID-1001;
		s.life=pl.Roledata[roleIndex].data.role_hp;
		s.MaxLife=pl.Roledata[roleIndex].data.role_hp;
		s.Armor=pl.Roledata[roleIndex].data.role_Armor;
		s.Baoji=pl.Roledata[roleIndex].data.role_BaoJi;
		s.ShanBi=pl.Roledata[roleIndex].data.role_ShanBi;
		s.Power=pl.Roledata[roleIndex].data.role_Atk;
		_players.Add(player);
		
		// Seeds the recent-room queue at size 2 so the first wave avoids the hero's room; the
		// first GetPosition call dequeues the -1.
		MovedKey.Enqueue(-1);
		MovedKey.Enqueue(_bornRoom);
	}
	 
	 
	
	
	/// <summary>
	/// Spawns every boss entry around one room from GetPosition, then empties _BossMonsters, so
	/// GetBossCount returns 0 and a second call spawns nothing. Unlike RefreshMonsters2, it does
	/// not store the chosen room in Player_Position.
	/// </summary>
	public  void InfoBossMonster()
	{
		
		Player p=Player.GetInstance();
		int key=GetPosition(p.Player_Position);
		Transform rp = GameObject.Find("R_" + key.ToString()).transform;
		
		for(int b=0;b<_BossMonsters.Count;b++)
		{
			GuankaMonsterNumber info=(GuankaMonsterNumber)_BossMonsters[b];
			if(info.monsterNumber_1>0)
			{
				for(int i=0;i<info.monsterNumber_1;i++)
				{
					// Each monster lands 1 to 10 units along +x and +z from the marker at the
					// marker's height, so a group spreads over a 9 by 9 square.
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_1.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetBossMonsterdata(monster,info.monsterID_1);
				}
			}
			
			if(info.monsterNumber_2>0)
			{
				for(int i=0;i<info.monsterNumber_2;i++)
				{
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_2.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetBossMonsterdata(monster,info.monsterID_2);
				}
			}
			
			if(info.monsterNumber_3>0)
			{
				for(int i=0;i<info.monsterNumber_3;i++)
				{
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_3.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetBossMonsterdata(monster,info.monsterID_3);
				}
			}
		}
		
		_BossMonsters.RemoveRange(0,_BossMonsters.Count);
	}
	
	public  int GetBossCount()
	{
		return _BossMonsters.Count;
	}
	
    public int GetlistCount()
    {
        return _listMonsters.Count;
    }
	/// <summary>
	/// Uses the same formula as SetMonsterdata but reads the Boss columns. For example, Bosshp 1000
	/// with hpCoefficient 1.5 and GuankaCoefficient 1.2 gives life 1800, and the int cast
	/// truncates. A boss whose Soldier id is 6 is scaled 1.2; every other boss is scaled 2.
	/// </summary>
	public void SetBossMonsterdata(GameObject monster,int id)
	{
		if(monster.GetComponent<Soldier>().id==6)
		{
			monster.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
		}
		else
		{
			monster.transform.localScale=new Vector3(2f,2f,2f);
		}
		Player p = Player.GetInstance();
        Soldier s = monster.GetComponent<Soldier>();
		// GuankaID is 1-based, so level 1 reads monsterdate[0].
		int guanqia=p.GuankaID-1;
		
		
		float atkCoefficient = GetCoefficient(id,1);
        float armorCoefficient = GetCoefficient(id,2);
        float hpCoefficient = GetCoefficient(id,3);
		
		s.life=(int)(p.monsterdate[guanqia].Bosshp*hpCoefficient*p.GuankaCoefficient);
        s.MaxLife=(int)(p.monsterdate[guanqia].Bosshp*hpCoefficient*p.GuankaCoefficient);
        s.Armor=(int)(p.monsterdate[guanqia].BossArmor*armorCoefficient*p.GuankaCoefficient); 
        s.Power=(int)(p.monsterdate[guanqia].BossAtk*atkCoefficient * p.GuankaCoefficient);
        s.Baoji=p.monsterdate[guanqia].BossBaoji*p.GuankaCoefficient;
        s.ShanBi=p.monsterdate[guanqia].BossShanbi*p.GuankaCoefficient;

		_monsters.Add(monster);
		// Names use the list size after adding, so the third live monster is "Monster3".
		// RemoveSoldier shrinks the list, so a later spawn can reuse a name.
		monster.name = "Monster" + _monsters.Count.ToString();
		s.ISBoss=true;
	}
	
	/// <summary>
	/// Collects the monsternum entries whose ID equals the current GuankaID. Type 1 goes to the
	/// boss list and any other type to the regular list, in table order.
	/// </summary>
	private  void InfoList()
	{
		Player p=Player.GetInstance();
		for(int i=0;i<p.monsternum.Length;i++)
		{
			if(p.GuankaID==p.monsternum[i].ID)
			{
				GuankaMonsterNumber info=p.monsternum[i];
				if(info.Type==1)
				{
					_BossMonsters.Add(info);
				}
				else
				{
					_listMonsters.Add(info);
				}
			}
		}
	}
	

	
	/// <summary>
	/// Spawns one wave from the first regular entry, so _listMonsters must not be empty or the
	/// indexing throws. The chosen room becomes Player_Position, so the next wave draws its
	/// candidates from that room's table.
	/// </summary>
	public void RefreshMonsters2()
	{
		Player p=Player.GetInstance();
		_MonsterShuaXin++;
		
		//生成怪物
		int key=GetPosition(p.Player_Position);
		p.Player_Position =key;
		Transform rp = GameObject.Find("R_" + key).transform;
			GuankaMonsterNumber info=(GuankaMonsterNumber)_listMonsters[0];
			if(info.monsterNumber_1>0)
			{
				for(int i=0;i<info.monsterNumber_1;i++)
				{
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_1.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetMonsterdata(monster,info.monsterID_1);
				}
				
			}
			
			if(info.monsterNumber_2>0)
			{
				for(int i=0;i<info.monsterNumber_2;i++)
				{
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_2.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetMonsterdata(monster,info.monsterID_2);
				}
			}
			
			if(info.monsterNumber_3>0)
			{
				for(int i=0;i<info.monsterNumber_3;i++)
				{
					Vector3 add=new Vector3(UnityEngine.Random.Range(1f, 10f), 0, UnityEngine.Random.Range(1f, 10f));
					string path="Roles/Monsters/"+info.monsterID_3.ToString();
					GameObject monster  = Instantiate(Resources.Load(path), rp.position+add, rp.rotation) as GameObject;
					SetMonsterdata(monster,info.monsterID_3);
				}
			}
			
			_listMonsters.RemoveAt(0);
		// Outside Xinshou mode, each wave adds one to Xinshou_key with gameskillKey false. When
		// the key reaches 5 it is replaced by 99 and gameskillKey is set to true, and at 99 the
		// counting stops.
		if(!p.Xinshou && Player.GetInstance().Xinshou_key!=99)
		{
			p.Xinshou_key++;
			if(Player.GetInstance().Xinshou_key==5)
			{
				Player.GetInstance().Xinshou_key=99;
				Player.GetInstance().gameskillKey=true;
			}
			else
			{
				Player.GetInstance().gameskillKey=false;
			}
		}
		
		// Two seconds after spawning, JianCe restarts the hero's AI unless the hero's animator
		// layer 0 is already in the "Run" state.
		Invoke("JianCe",2f);
	}
	
	void JianCe()
	{
		GameObject hero=getPlayer()[0] as GameObject;	
		if(!hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Run"))
		{
			hero.GetComponent<SoldierAI_Controller>().RunAI();
		}
	}
	
	public void SetMonsterdata(GameObject monster,int id)
	{
        Player p = Player.GetInstance();
        Soldier s = monster.GetComponent<Soldier>();
		int guanqia=p.GuankaID-1;
		
		float atkCoefficient = GetCoefficient(id,1);
        float armorCoefficient = GetCoefficient(id,2);
        float hpCoefficient = GetCoefficient(id,3);
		
		s.life=(int)(p.monsterdate[guanqia].MonsterHp*hpCoefficient*p.GuankaCoefficient);
      
        s.MaxLife=(int)(p.monsterdate[guanqia].MonsterHp*hpCoefficient*p.GuankaCoefficient);
      
        s.Armor=(int)(p.monsterdate[guanqia].MonsterArmor*armorCoefficient*p.GuankaCoefficient) ;              
        s.Power=(int)(p.monsterdate[guanqia].MonsterAtk*atkCoefficient* p.GuankaCoefficient);
        s.Baoji=p.monsterdate[guanqia].MonsterBaoJi*p.GuankaCoefficient;
        s.ShanBi=p.monsterdate[guanqia].MonsterShanBi*p.GuankaCoefficient;
      
		_monsters.Add(monster);
		monster.name = "Monster" + _monsters.Count.ToString();
	}

    /// <summary>
    /// Finds the monster's row in monsterinfo: type 1 reads attack, 2 reads armor and any other
    /// value reads HP. If several rows share the ID the last one wins. If no row matches the result
    /// is 0, which makes that stat 0.
    /// </summary>
    private float GetCoefficient(int id,int type)
    {
        float coefficient = 0;
        Player p = Player.GetInstance();
        for(int i = 0; i < p.monsterinfo.Length; i++)
        {
            if(p.monsterinfo[i].ID == id)
            {
                if(type == 1)
                {
                    coefficient = p.monsterinfo[i].atkCoefficient;
                }
                else if(type == 2)
                {
                    coefficient = p.monsterinfo[i].armorCoefficient;
                }
                else
                {
                    coefficient = p.monsterinfo[i].hpCoefficient;
                }
            }
        }
        return coefficient;
    }
	
	/// <summary>
	/// Removes by GameObject; a soldier that is not in the list leaves it unchanged.
	/// </summary>
	public void RemoveSoldier(Soldier soldier)
	{
		_monsters.Remove(soldier.gameObject);
	}
	
	/// <summary>
	/// Clears only the tracking list; the monster GameObjects stay in the scene.
	/// </summary>
	public void RemoveAllMonster()
	{
		_monsters.RemoveRange(0,_monsters.Count);
	}
	
	/// <summary>
	/// Entities tagged "Player" target the monster list and every other entity targets the player
	/// list. Both returns are the live lists held by the manager.
	/// </summary>
	public  ArrayList getEnemies(BattleEntity battleEnt)
	{
		if(battleEnt.gameObject.tag == "Player")//怪物就只追主角
		{
			return _monsters;
		}
		else
		{
			return _players;
		}
	}
	
	public  ArrayList getMonsters()
	{
		return _monsters;
	}
	
	public  ArrayList getPlayer()
	{
		return _players;
	}
	
	/// <summary>
	/// Draws candidate rooms until one is not among the last two used, then records it. The
	/// candidate table for the key must contain a room outside the queue for the loop to end.
	/// </summary>
	private int GetPosition(int key)
	{
		int room=GetPositionDeal(key);
		while(MovedKey.Contains(room))
		{
			room=GetPositionDeal(key);
		}
		
		MovedKey.Enqueue(room);
		MovedKey.Dequeue();
		return room;
	}
	
	/// <summary>
	/// Keys 0 to 8 select monsterPosition1 to monsterPosition9 and a random element of that table
	/// is returned. Any other key returns room 0, and an empty table makes the indexing throw.
	/// </summary>
	private int GetPositionDeal(int key)
	{
		Player p=Player.GetInstance();
		int room=0;
		int index=0;
		if(key==0)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition1.Length);
			room=p.monsterPosition1[index];
		}
		else if(key==1)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition2.Length);
			room=p.monsterPosition2[index];
		}
		else if(key==2)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition3.Length);
			room=p.monsterPosition3[index];
		}
		else if(key==3)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition4.Length);
			room=p.monsterPosition4[index];
		}
		else if(key==4)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition5.Length);
			room=p.monsterPosition5[index];
		}
		else if(key==5)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition6.Length);
			room=p.monsterPosition6[index];
		}
		else if(key==6)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition7.Length);
			room=p.monsterPosition7[index];
		}
		else if(key==7)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition8.Length);
			room=p.monsterPosition8[index];
		}
		else if(key==8)
		{
			index=UnityEngine.Random.Range(0,p.monsterPosition9.Length);
			room=p.monsterPosition9[index];
		}
		
		return room;
	}
	

	
	public int GetShuaXinKey()
	{
		return _MonsterShuaXin;
	}
	
}
