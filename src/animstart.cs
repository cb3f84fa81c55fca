/*
 * Keeps the parent's Animator off at start and switches it on when a collider tagged Player enters
 * this trigger.
 */
using UnityEngine;

public class animstart : MonoBehaviour 
{
    private GameObject obstscletoanimate;

    void Start()
    {
        obstscletoanimate = transform.parent.gameObject;
        obstscletoanimate.GetComponent<Animator>().enabled = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            obstscletoanimate.GetComponent<Animator>().enabled = true;
        }
    }
}
