/*
 * Shows a short floating message. IsLerp sets the text, puts the image back at its starting
 * position and lets Update ease it upward. After 1 s the motion stops, and 1.5 s later Hid
 * deactivates the object. Calling IsLerp again cancels pending timers, so a new message restarts
 * the whole sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class PremptLerp : MonoBehaviour
{
    public GameObject image;
    public Text text;
    private bool isLerp;

    private Vector3 record;
    private Vector3 target;

    public float moveDistance = 50f;
    public float moveSpeed = 5f;

    void Awake()
    {
        record = image.transform.position;

        // The target is moveDistance above the start. With the default 50, the image rises 50
        // units in world position.
        target = new Vector3(image.transform.position.x, image.transform.position.y + moveDistance, image.transform.position.z);
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (isLerp)
        {
            // Each frame covers a fraction of the remaining gap. At 60 fps with moveSpeed 5, that
            // is about 8% per frame, so the motion slows as it nears the target.
            image.transform.position = Vector3.Lerp(image.transform.position, target, Time.deltaTime * moveSpeed);
        }
    }

    public void IsLerp(string des)
    {
        gameObject.SetActive(true);
        // Cancelling both timers keeps an earlier message from stopping the motion or hiding the
        // popup partway through the new one.
        CancelInvoke("SetIsLerp");
        CancelInvoke("Hid");

        text.text = null;
        text.text = des;
        isLerp = true;
        image.transform.position = record;

        Invoke("SetIsLerp", 1f);
    }

    void SetIsLerp()
    {
        isLerp = false;
        Invoke("Hid", 1.5f);
    }

    public void Hid()
    {
        image.transform.position = record;
        gameObject.SetActive(false);
    }

}
