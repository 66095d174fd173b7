/*
 * Shows the driver object for one second whenever this body hits something tagged "damage", then
 * hides it.
 */
using UnityEngine;
using System.Collections;

public class BeCarefull : MonoBehaviour {

    public GameObject driver;
    public void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.tag == "damage")
        {
            driver.SetActive(true);
            StartCoroutine(carefull());
        }
    }

    /// <summary>
    /// Each hit starts its own timer, so the earliest timer to finish hides the driver.
    /// </summary>
    IEnumerator carefull() {
        yield return new WaitForSeconds(1.0f);
        driver.SetActive(false);
    }

	
}
