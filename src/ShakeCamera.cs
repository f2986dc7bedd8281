using UnityEngine;

/// <summary>
/// On a camera: shake() shakes it around where it stands, by shakeLevel hundredths of a unit, for
/// setShakeTime seconds of game time.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public float shakeLevel = 3f;
    public float setShakeTime = 0.2f;

    private float shakeTime;
    private Vector3 origin;

    public void shake()
    {
        if (shakeTime <= 0)
        {
            origin = transform.localPosition;
        }
        shakeTime = setShakeTime;
    }

    void Update()
    {
        if (shakeTime <= 0)
        {
            return;
        }
        shakeTime -= Time.deltaTime;
        if (shakeTime <= 0)
        {
            transform.localPosition = origin;
            return;
        }
        float level = shakeLevel * 0.01f;
        transform.localPosition = origin + new Vector3(Random.Range(-level, level), Random.Range(-level, level), 0);
    }
}
