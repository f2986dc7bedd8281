/*
 * Computes and applies combat damage between the first entry of the battle manager's player list
 * and monsters. HarmMonster hits living monsters within 5 units using an armor-based formula.
 * HarmPlayer applies a monster's hit to the player, with shield and reflection handling.
 * Skillround and SkillAlone deal skill damage rolled from a min–max range, either to monsters near
 * the player or to one target. BeHarm applies flat damage to this component's own object. Monster
 * paths lower BattleEntity.life, start death handling once through the deadType flag and update
 * the target's HpSoldier display.
 */
using UnityEngine;
using System.Collections;

public class Harm : MonoBehaviour {

    private BattleEntityAOI aoi;
    /// <summary>
    /// Scratch reference that each method reassigns to the current target's HpSoldier before use,
    /// so its value between calls means nothing.
    /// </summary>
    private HpSoldier hp;
    private Renderer render;
    /// <summary>
    /// This object's own Soldier, set in Start; its HarmAddper and GoldAddnum feed the damage bonus
    /// and gold drop, so those methods need Start to have run first.
    /// </summary>
    private Soldier soldier;

    // Use this for initialization
    void Start () {

        aoi = this.GetComponent<BattleEntityAOI>();
        hp = this.GetComponent<HpSoldier>();
        soldier = this.GetComponent<Soldier>();
    }

    /// <summary>
    /// Melee hit on each monster within 5 units of the player that still has life; monsters with no
    /// life left get no roll and no effect.
    /// </summary>
    public void HarmMonster()
    {
        ArrayList players = BattleManager.GetInstance().getPlayer();
        GameObject player = players[0] as GameObject;
        ArrayList monsters = BattleManager.GetInstance().getMonsters();
        for (int i = 0; i < monsters.Count; i++)
        {
            GameObject monster = monsters[i] as GameObject;

            if(monster == null)
            {
                return;
            }

            BattleEntity battleMonster = monster.GetComponentInChildren<BattleEntity>();
            if (Vector3.Distance(player.transform.position, monster.transform.position) < 5 && battleMonster.life > 0)
            {
                Soldier monsterSoldier = monster.GetComponent<Soldier>();
                monster.GetComponent<OnTestPosition>().MoveAttack2();


                // Base damage is power² / (5 × armor), with power already raised by the buff
                // below: power 100 against armor 20 gives 10 / 10 × 100 = 100. Damage grows with
                // the square of power and falls in inverse proportion to armor.
                int power = player.GetComponent<Soldier>().Power;
                // A nonzero buff_ZhengGong scales the attack before armor is applied, e.g. power
                // 100 with 0.2 becomes 120.
                if (Player.GetInstance().buff_ZhengGong != 0)
                {
                    float buffzhenggong = Player.GetInstance().buff_ZhengGong * power;
                    power += (int)buffzhenggong;
                }

                //进行伤害计算                
                int shanghai = (int)((power * 0.1) / ((monsterSoldier.Armor * 0.5)) * power);

                Player myplayer = Player.GetInstance();
                int index = myplayer.player_roleID - 1001;
                // Dodge chance is the level row's role_ShanBi times the role's own role_ShanBi.
                // Multiplied by 100 and truncated, it becomes a threshold against a roll of 0 to
                // 100 inclusive, e.g. 0.15 gives threshold 15 and dodges on 15 of the 101 possible
                // rolls.
                float shanbiper = myplayer.wlwdata[myplayer.player_lv - 1].role_ShanBi * myplayer.Roledata[index].data.role_ShanBi;
                int shanbiuppper = (int)(shanbiper * 100);
                int shanbirandom = UnityEngine.Random.Range(0, 101);
                if(shanbirandom < shanbiuppper)
                {
                    //闪避
                    hp = monster.GetComponent<HpSoldier>();
                    hp.SetHarmShanbi();
                    // A dodge spares only this monster; later monsters in the list are still hit.
                    continue;
                }

                // The hit sound is triggered only after the dodge check passes, so dodged hits
                // make no sound.
                GameObject.Find("Music2").GetComponent<Music2>().SetMusic(3);



                float baojiper = myplayer.wlwdata[myplayer.player_lv - 1].role_BaoJi * myplayer.Roledata[index].data.role_BaoJi;
                int baojiuppper = (int)(baojiper * 100);
                int baojirandom = UnityEngine.Random.Range(0, 101);

                float addcell = shanghai * 0.1f;
                // Spread is ±10% with an exclusive upper bound: base 100 gives Range(90, 110),
                // i.e. 90 to 109.
                int harm = UnityEngine.Random.Range((int)(shanghai - addcell), (int)(shanghai+addcell));
                //计算暴击
                int baoji = 1;
                if (baojirandom < baojiuppper)
                {
                    baoji = 2;
                }

                // Crit doubles the rolled value; the same baojirandom comparison is repeated
                // further down to pick the crit damage text.
                harm *= baoji;
                // temp keeps the post-crit damage so the HarmAddper bonus is taken from it rather
                // than from the buffed value. For example, 100 with ZhengShang 0.2 becomes 120,
                // then HarmAddper 0.1 adds 10 (not 12), giving 130.
                int temp = harm;

                if(myplayer.buff_ZhengShang!= 0)
                {
                    float value = myplayer.buff_ZhengShang * harm;
                    harm += (int)value;
                }


                float sadungjiaChengHarm = soldier.HarmAddper * temp;
                harm += (int)sadungjiaChengHarm;

                battleMonster.life -= harm;
                // deadType is cleared before SetRemObject so later hits on an already dead monster
                // do not start death handling again.
                if(battleMonster.life<=0&& monsterSoldier.deadType)
                {
                    monsterSoldier.deadType = false;
                    SoldierAI_Dead deadScript = monster.GetComponent<SoldierAI_Dead>();
                    monster.transform.FindChild("xiaoguaijiaoxia").gameObject.SetActive(false);
                    deadScript.SetRemObject();
                }

                GameObject mingzhong = monster.transform.Find("mingzhong1").gameObject;
                monster.GetComponent<RoleAnimation>().ForceDo("Injured",true);
                // Turning the hit effect off and on restarts it even if it is still active from
                // the previous hit.
                mingzhong.SetActive(false);
                mingzhong.SetActive(true);

                hp = monster.GetComponent<HpSoldier>();
                hp.SetShow(true);
                hp.SetHpScale();
                
                if (baojirandom < baojiuppper)                
                {
                    hp.SetHarmBaoJi(harm);
                }
                else
                {
                    hp.SetHarm(harm);
                }
                

            }
        }
    }


    /// <summary>
    /// Applies an attack of the given power from a monster to the player.
    /// </summary>
    public void HarmPlayer(int power,BattleEntity entity)
    {
        // The invincibility buff skips damage and all display, including dodge text.
        if (Player.GetInstance().buff_WuDi)
        {
            return;
        }
        ArrayList players = BattleManager.GetInstance().getPlayer();
        GameObject player = players[0] as GameObject;

        Soldier pSoldier = player.GetComponent<Soldier>();
        BattleEntity pBattleEntity = player.GetComponent<BattleEntity>();

        int armor = pSoldier.Armor;
        // buff_ZhengFang raises armor before the same formula HarmMonster uses. Armor 20 with 0.5
        // becomes 30, so power 100 then deals 10 / 15 × 100 = 66.
        if (Player.GetInstance().buff_ZhengFang != 0)
        {
            float buffzhengfang = Player.GetInstance().buff_ZhengFang * armor;
            armor += (int)buffzhengfang;
        }
        int shanghai = (int)((power * 0.1) / ((armor * 0.5)) * power);
       
        Player myplayer = Player.GetInstance();

        // Monster dodge and crit rates come from the row for the current GuankaID, counted from 1;
        // a dodge shows dodge text and ends the hit.
        float shanbiper = myplayer.monsterdate[myplayer.GuankaID - 1].MonsterShanBi;
        int shanbiuppper = (int)(shanbiper* 100);
        int shanbirandom = UnityEngine.Random.Range(0, 101);
        if (shanbirandom < shanbiuppper)
        {
            //闪避
            hp = player.GetComponent<HpSoldier>();
            hp.SetHarmShanbi();
            return;
        }


        float baojiper = myplayer.monsterdate[myplayer.GuankaID - 1].MonsterBaoJi;
        int baojiuppper = (int)(baojiper * 100);
        int baojirandom = UnityEngine.Random.Range(0, 101);
        float cell = shanghai * 0.1f;
        int harm = UnityEngine.Random.Range((int)(shanghai - cell), (int)(shanghai+cell));
        //计算暴击
        int baoji = 1;
        if (baojirandom < baojiuppper)
        {
            baoji = 2;
        }

        harm *= baoji;

        hp = player.GetComponent<HpSoldier>();
        // With the shield buff, the full harm goes to HuDun, and neither HarmReduceper nor life is
        // touched. Otherwise harm is cut by HarmReduceper, e.g. 100 with 0.25 loses 25 and 75
        // comes off life.
        if (myplayer.buff_HuDunBool)
        {
            pSoldier.HuDun -= harm;
            hp.SetHuDunScale();
        }
        else
        {
            int tempReduceHarm = (int)(harm * pBattleEntity.GetComponent<Soldier>().HarmReduceper);
            harm -= tempReduceHarm;
            pBattleEntity.life -= harm;

            hp.SetShow(true);
            hp.SetHpScale();
            hp.PanDuanPingXue();
        }

        // Reflection sends a share of the harm dealt to BeHarm, which damages this component's own
        // object and reassigns hp. That is why hp is fetched from the player again before the
        // damage text is shown.
        if (myplayer.buff_fanshang != 0)
        {
            float fanshang = Player.GetInstance().buff_fanshang * harm;
            int fanshangHarm = (int)(fanshang);
            BeHarm(fanshangHarm);
            hp = player.GetComponent<HpSoldier>();
        }


        // The number shown is the harm after reduction, or the full harm when the shield absorbed
        // it.
        if (baojirandom < baojiuppper)
        {
            hp.SetHarmBaoJi(harm);
        }
        else
        {
            hp.SetHarmPlayer(harm);
        }
        

    }

    /// <summary>
    /// Area skill that hits every object in the player's AOI list within 6 units. Armor and dodge
    /// play no part; damage comes only from the min–max power roll, crit (raised by baojiperadd),
    /// buffs and an instant-kill chance.
    /// </summary>
    public void Skillround(Vector3 position,int minPower,int maxPower,float baojiperadd = 0f,float EnemyKillPer = 0f,int Debuffid = -1)
    {
        ArrayList players = BattleManager.GetInstance().getPlayer();
        GameObject player = players[0] as GameObject;
        BattleEntityAOI aoi = player.GetComponent<BattleEntityAOI>();
        ArrayList listaoi = aoi.GetAOIList();
        //防止list没有刷新
        if (listaoi.Count == 0)
        {
            aoi.Scanning();
            listaoi = aoi.GetAOIList();
        }
        // Gold drops once per cast at the first AOI entry, whether or not that entry is in range,
        // and only if this object's GoldAddnum is positive.
        if (listaoi.Count > 0&& soldier.GoldAddnum > 0)     //金币掉落
        {
            GameObject ob = listaoi[0] as GameObject;
            ob.GetComponent<OnGold>().OnGoldDown1(ob.transform, soldier.GoldAddnum);
        }
        for (int i = 0; i < listaoi.Count; i++)
        {
            GameObject monster = listaoi[i] as GameObject;
            if (monster == null)
            {
                continue;
            }
            if (Vector3.Distance(player.transform.position, monster.transform.position) < 6)
            {
                BattleEntity battleMonster = monster.GetComponent<BattleEntity>();
                Soldier monsterSolider = monster.GetComponent<Soldier>();

                int skillMinPower = minPower;
                int skillMaxPower = maxPower;
                // buff_ZhengGong raises both bounds before power is drawn from [min, max), e.g.
                // 100–150 with 0.2 gives 120–180, so a roll of 120 to 179.
                if (Player.GetInstance().buff_ZhengGong != 0)
                {
                    float buffzhenggong = Player.GetInstance().buff_ZhengGong * skillMinPower;
                    skillMinPower += (int)buffzhenggong;

                    float buffzhenggong2 = Player.GetInstance().buff_ZhengGong * skillMaxPower;
                    skillMaxPower += (int)buffzhenggong2;
                }

                Player myplayer = Player.GetInstance();
                int index = myplayer.player_roleID - 1001;
                int power = UnityEngine.Random.Range(skillMinPower, skillMaxPower);

                float baojiper = myplayer.wlwdata[myplayer.player_lv - 1].role_BaoJi * myplayer.Roledata[index].data.role_BaoJi + baojiperadd;
                int baojiuppper = (int)(baojiper * 100);
                int baojirandom = UnityEngine.Random.Range(0, 101);

                float cell = power * 0.1f;
                int harm = UnityEngine.Random.Range((int)(power - cell), (int)(power + cell));
                //计算暴击
                int baoji = 1;
                if (baojirandom < baojiuppper)
                {
                    baoji = 2;
                }

                harm *= baoji;
                int temp = harm;

                if (myplayer.buff_ZhengShang != 0)
                {
                    float buffzhengshang = myplayer.buff_ZhengShang * harm;
                    harm += (int)buffzhengshang;
                }

                float harmupper2 = soldier.HarmAddper * temp;
                harm += (int)harmupper2;

                // Instant kill: a roll of 0–9999 below EnemyKillPer × 10000 sets harm to the
                // remaining life. For example, 0.05 succeeds on 500 of 10000 rolls and leaves life
                // at exactly 0, and the number shown is that remaining life.
                int skillkill = UnityEngine.Random.Range(0, 10000);
                if (skillkill < EnemyKillPer * 10000)
                {
                    harm = battleMonster.life;
                }
                battleMonster.life -= harm;

                SoldierAI_Dead script = monster.GetComponent<SoldierAI_Dead>();

                if (battleMonster.life <= 0 && monsterSolider.deadType)
                {
                    monsterSolider.deadType = false;
                    script.SetRemObject();
                }

                hp = monster.GetComponent<HpSoldier>();
                hp.SetShow(true);
                hp.SetHpScale();
                if (baojirandom < baojiuppper)
                {
                    hp.SetSkillBaoji(harm);
                }
                else
                {
                    hp.SetSkillHarm(harm);
                }

                // A debuff is applied only to survivors and only for a positive id, so the default
                // -1 means no debuff.
                if (battleMonster.life > 0&&Debuffid>0)
                {
                    monsterSolider.DeBuffDeal(Debuffid);
                }
            }
        }
    }
    /// <summary>
    /// Uses the same roll, buffs, instant kill, death handling and debuff as Skillround, but for
    /// one given target with no range or AOI check; a null target does nothing.
    /// </summary>
    public void SkillAlone(GameObject monster, int minPower, int maxPower, float baojiperadd = 0f, float EnemyKillPer = 0f, int Debuffid = -1)
    {
        if (monster == null)
        {
            return;
        }
        BattleEntity battleMonster = monster.GetComponent<BattleEntity>();
        Soldier monsterSolider = monster.GetComponent<Soldier>();

        if (Player.GetInstance().buff_ZhengGong != 0)
        {
            float buffzhenggong = Player.GetInstance().buff_ZhengGong * minPower;
            minPower += (int)buffzhenggong;

            float buffzhenggong2 = Player.GetInstance().buff_ZhengGong * maxPower;
            maxPower += (int)buffzhenggong2;
        }

        int power = UnityEngine.Random.Range(minPower, maxPower);
        Player myplayer = Player.GetInstance();
        int index = myplayer.player_roleID - 1001;
        float baojiper = myplayer.wlwdata[myplayer.player_lv - 1].role_BaoJi * myplayer.Roledata[index].data.role_BaoJi + baojiperadd;
        int baojiuppper = (int)(baojiper * 100);
        int baojirandom = UnityEngine.Random.Range(0, 101);

        float cell = power * 0.1f;
        int harm = UnityEngine.Random.Range((int)(power - cell), (int)(power + cell));
        //计算暴击
        int baoji = 1;
        if (baojirandom < baojiuppper)
        {
            baoji = 2;
        }

        harm *= baoji;
        int temp = harm;

        if (myplayer.buff_ZhengShang != 0)
        {
            float buffzhengshang = myplayer.buff_ZhengShang * harm;
            harm += (int)buffzhengshang;
        }

        float harmupper2 = soldier.HarmAddper * temp;
        harm += (int)harmupper2;

        int skillkill = UnityEngine.Random.Range(0, 10000);
        if (skillkill < EnemyKillPer * 10000)
        {
            harm = battleMonster.life;
        }
        battleMonster.life -= harm;

        SoldierAI_Dead script = monster.GetComponent<SoldierAI_Dead>();

        if (battleMonster.life <= 0 && monsterSolider.deadType)
        {
            monsterSolider.deadType = false;
            script.SetRemObject();
        }
        hp = monster.GetComponent<HpSoldier>();
        hp.SetShow(true);
        hp.SetHpScale();
        if (baojirandom < baojiuppper)
        {
            hp.SetSkillBaoji(harm);
        }
        else
        {
            hp.SetSkillHarm(harm);
        }


        if (battleMonster.life > 0 && Debuffid > 0)
        {
            monsterSolider.DeBuffDeal(Debuffid);
        }

    }

    /// <summary>
    /// Flat damage to this component's own object, with no dodge, crit or buff; HarmPlayer uses it
    /// for reflection. Life is read from the BattleEntity on this object or its children.
    /// </summary>
    public void BeHarm(int harm)
    {
        BattleEntity battleMonster = this.GetComponentInChildren<BattleEntity>();
        Soldier monsterSoldier = this.GetComponent<Soldier>();
      
        battleMonster.life -= harm;
        if (battleMonster.life <= 0 && monsterSoldier.deadType)
        {
            monsterSoldier.deadType = false;
            SoldierAI_Dead script = this.GetComponent<SoldierAI_Dead>();
            this.transform.FindChild("xiaoguaijiaoxia").gameObject.SetActive(false);
            script.SetRemObject();
        }

        GameObject mingzhong = this.transform.Find("mingzhong1").gameObject;
        this.GetComponent<RoleAnimation>().ForceDo("Injured", true);
        mingzhong.SetActive(false);
        mingzhong.SetActive(true);

        hp = this.GetComponent<HpSoldier>();
        hp.SetShow(true);
        hp.SetHpScale();

        hp.SetHarm(harm);
    }
	
}
