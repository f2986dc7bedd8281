/*
 * Switches between four shop tabs, each a pair of objects: a content object and a matching
 * "Choose" object. Each OnClick handler shows its own content, hides its own Choose object, and
 * sets the opposite state on the other three pairs. Start and Init both end on the first tab and
 * turn on the Toggle found on the parent of recommendedChoose.
 */
using UnityEngine;

public class ChooseIcon : MonoBehaviour
{
    public GameObject recommendedChoose;
    public GameObject recommended;
    public GameObject fightingChoose;
    public GameObject fighting;
    public GameObject bagChoose;
    public GameObject bag;
    public GameObject diamondChoose;
    public GameObject diamond;

    void Start()
    {
        // The parent of recommendedChoose must carry a Toggle, or GetComponent returns null and
        // the isOn assignment throws.
        OnClick1();

        recommendedChoose.transform.parent.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
    }

    public void Init()
    {
        // Every handler sets all eight objects, so the final OnClick1 alone decides the visible
        // state after this sequence.
        OnClick2();
        OnClick3();
        OnClick4();
        OnClick1();

        recommendedChoose.transform.parent.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
    }

    /// <summary>
    /// Tab 1 state: recommended is visible, and the Choose objects of the other three tabs are
    /// visible.
    /// </summary>
    public void OnClick1()
    {
        recommendedChoose.SetActive(false);
        recommended.SetActive(true);
        fightingChoose.SetActive(true);
        fighting.SetActive(false);
        bagChoose.SetActive(true);
        bag.SetActive(false);
        diamondChoose.SetActive(true);
        diamond.SetActive(false);

    }

    public void OnClick2()
    {
        recommendedChoose.SetActive(true);
        recommended.SetActive(false);
        fightingChoose.SetActive(false);
        fighting.SetActive(true);
        bagChoose.SetActive(true);
        bag.SetActive(false);
        diamondChoose.SetActive(true);
        diamond.SetActive(false);
    }

    public void OnClick3()
    {
        recommendedChoose.SetActive(true);
        recommended.SetActive(false);
        fightingChoose.SetActive(true);
        fighting.SetActive(false);
        bagChoose.SetActive(false);
        bag.SetActive(true);
        diamondChoose.SetActive(true);
        diamond.SetActive(false);
    }

    public void OnClick4()
    {
        recommendedChoose.SetActive(true);
        recommended.SetActive(false);
        fightingChoose.SetActive(true);
        fighting.SetActive(false);
        bagChoose.SetActive(true);
        bag.SetActive(false);
        diamondChoose.SetActive(false);
        diamond.SetActive(true);
    }
}
