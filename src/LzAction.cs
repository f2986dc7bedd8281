/*
 * Keeps a ParticleSystem moving while Time.timeScale is 0 by simulating it in each Update by the
 * real time since the previous Update, measured with realtimeSinceStartup.
 */
using UnityEngine;

public class LzAction : MonoBehaviour
{
    private float _timeAtLastFrame;
    private ParticleSystem _particleSystem;

    public void Awake()
    {
        _timeAtLastFrame = Time.realtimeSinceStartup;
        _particleSystem = gameObject.GetComponent<ParticleSystem>();
    }

    private float _deltaTime;

    public void Update()
    {
        _deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
        _timeAtLastFrame = Time.realtimeSinceStartup;

        if (Time.timeScale == 0)
        {
            _particleSystem.Simulate(_deltaTime, false, false);
            _particleSystem.Play();
        }
    }
}
