/*
 * Toggles a role's skill and attack objects and hands them to callers. Enabling the attack also
 * plays a sound chosen by role, and DongZuo shakes the main camera.
 */
using UnityEngine;
using DG.Tweening;
public class SetXianShi : MonoBehaviour {

    public GameObject Skill1;
    public GameObject Skill2;
    public GameObject Skull3;
    public GameObject Attck;
    private GameObject _musicObject;


    public void SetSkill1(bool or) {

        Skill1.SetActive(or);
    }

    public void SetAttck( bool or ) {

        Attck.SetActive(or);
        if (or)
        {
            _musicObject = GameObject.Find("Music").gameObject;
            Music music = _musicObject.GetComponent<Music>();

            // Role ids 1001 to 1003 map to SetMusic1 to SetMusic3, and any other role plays
            // nothing; the Music object must exist whenever the attack is enabled.
            int roleid = Player.GetInstance().player_roleID - 1000;
            if (roleid == 1)
            {

                music.SetMusic1(0);
            }
            else if (roleid ==2)
            {
                music.SetMusic2(0);
            }
            else if (roleid ==3)
            {
                music.SetMusic3(0);
            }

        }
    
    }

    private void DongZuo()
    {
        GameObject mainCamera = GameObject.Find("MainCamera");
        if (mainCamera == null)
        {
            return;
        }

        // Shakes for 0.5 s along y only, with strength 0.5, vibrato 10 and randomness 90; the
        // shake is skipped if no MainCamera object is found.
        mainCamera.transform.DOShakePosition(0.5f, new Vector3(0, 0.5f, 0), 10, 90f);

    }

	public void SetSkill2( bool or) {

        Skill2.SetActive(or);
    }
    public void SetSkill3( bool or) {

        Skull3.SetActive(or);
    }

    public GameObject GetSkill2() {
        return Skill2;
    }
    public GameObject GetSkill3() {
        return Skull3;
    }
}
