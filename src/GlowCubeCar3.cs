using UnityEngine;

/// <summary>
/// Guides the car along a chain of glow cubes: only one is active at a time, and touching it moves
/// on to the next.
/// </summary>
public class GlowCubeCar3 : MonoBehaviour
{
	public GameObject[] GloCube;
	int length, DisableCubes, EnableCubes;
	// Use this for initialization
	void Start()
	{
		length = GloCube.Length;
		// Starting at 1 leaves cube 0 as the only visible one.
		for (DisableCubes = 1; DisableCubes < GloCube.Length; DisableCubes++)
		{
			GloCube[DisableCubes].SetActive(false);
		}

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "GloCube")
		{
			GloCube[EnableCubes].SetActive(false);
			// After the last cube there is none to show.
			if (EnableCubes + 1 < length)
				GloCube[EnableCubes + 1].SetActive(true);
			EnableCubes++;
		}
	}
}
