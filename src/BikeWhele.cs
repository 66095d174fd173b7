/*
 * Turns tyre and splash objects on while this object's trigger overlaps a collider tagged
 * "watersplash", and turns them off when it leaves.
 */
using UnityEngine;

public class BikeWhele : MonoBehaviour
{
    public GameObject tyre1;
    public GameObject tyre2;
    public GameObject tyre1splash;
    public GameObject tyre2splash;
    public float speed = 5;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "watersplash")
        {
            tyre1.SetActive(true);
            tyre2.SetActive(true);
            tyre1splash.SetActive(true);
            tyre2splash.SetActive(true);
            // The tyres turn speed degrees about their local x axis once per entry, not every
            // frame, because Update is empty.
            tyre1.transform.Rotate(speed, 0, 0);
            tyre2.transform.Rotate(speed, 0, 0);
        }
    }

    public void OnTriggerExit(Collider obj1)
    {
        if (obj1.gameObject.tag == "watersplash")
        {
            tyre1.SetActive(false);
            tyre2.SetActive(false);
            tyre1splash.SetActive(false);
            tyre2splash.SetActive(false);
        }
    }
}
