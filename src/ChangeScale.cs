/*
 * While AchievementStatic.instance.isScale is true, this object grows uniformly by speed per
 * second until it reaches scale 1. Then it snaps to 1, clears the flag, shows go and sets scale
 * back to 0. With speed 3 and a starting scale of 0, the growth takes about a third of a second.
 */
using UnityEngine;

public class ChangeScale : MonoBehaviour 
{
    public bool isChange;
    public float scale;
    public GameObject go;
    public float speed = 3f;
    // Use this for initialization
    void Start()
    {
        go.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (AchievementStatic.instance.isScale)
        {
            // isChange hides go again as soon as the next animation starts.
            if (isChange)
            {
                go.SetActive(false);
                isChange = false;
            }
            scale += Time.deltaTime * speed;
            gameObject.transform.localScale = new Vector3(scale, scale, scale);
            if (scale >= 1f)
            {
                gameObject.transform.localScale = Vector3.one;
                AchievementStatic.instance.isScale = false;
                isChange = true;
                go.SetActive(true);
                scale = 0f;
            }
        }
    }
}
