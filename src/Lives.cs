/*
 * Each call hides one life icon, index 2 first, until none remain.
 */
using UnityEngine;

public class Lives : MonoBehaviour
{

	public GameObject[] icons;
	int c = 2;

	public void RestarVida()
	{
		if(c >= 0)
		{
			icons[c].SetActive(false);
			c--;
		}
	}
}
