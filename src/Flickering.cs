using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Flickering : MonoBehaviour
{
    // Use this for initialization
    public Image brightimage;
    void Start()
    {
        StartCoroutine(flashing());
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Toggles the image every 0.5 s, so one on-off cycle takes 1 s; it runs until the object is
    /// disabled and stops while the game is paused.
    /// </summary>
    IEnumerator flashing()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            brightimage.enabled = !brightimage.enabled;
        }


    }
}
