/*
 * Moves the object every frame along a direction chosen once at start, multiplied by speed, and
 * can add movement along scene gravity.
 */
using UnityEngine;

public class CFX_Demo_RandomDirectionTranslate : MonoBehaviour
{
    public float speed = 30f;
    public Vector3 baseDir = Vector3.zero;
    public Vector3 axis = Vector3.forward;
    public bool gravity = false;

    private Vector3 dir;

    void Start()
    {
        dir = new Vector3(Random.Range(0f, 360f), Random.Range(0f, 360f), Random.Range(0f, 360f)).normalized;
        // The random vector is masked per axis by axis. With the default forward axis only its z
        // part survives, and baseDir then offsets the result.
        dir.Scale(axis);
        dir += baseDir;
    }

    void Update()
    {
        transform.Translate( dir * speed * Time.deltaTime);
        if (gravity)
        {
            transform.Translate(Physics.gravity * Time.deltaTime);
        }
    }
}
