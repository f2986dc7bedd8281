/*
 * Holds the qian, hou, feidao, role and role2 objects set in the inspector and returns each one
 * through its own getter.
 */
using UnityEngine;

public class SkillPosition : MonoBehaviour {

    public GameObject qian;
    public GameObject hou;
    public GameObject feidao;
    public GameObject role;
    public GameObject role2;
 
    public GameObject GetQian() {
        return qian;
    }

    public GameObject GetHou()
    {
        return hou;
    }
    public GameObject Getfeidao()
    {
        return feidao;
    }
    public GameObject GetRole()
    {
        return role;
    }
    public GameObject GetRole2()
    {
        return role2;
    }
}
