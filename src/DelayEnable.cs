/*
 * On Start, gives each object in groupObjs its own coroutine, which activates it after the delay
 * at the same index in delaySecFloat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DelayEnable : MonoBehaviour {

	
	public List<GameObject> groupObjs = new List<GameObject>(); 
	public List<float> delaySecFloat = new List<float>();
	
	
	void Start () {
		for(int i = 0; i< groupObjs.Count; i++){
			StartCoroutine("Enable",i);
		}
	}

	IEnumerator Enable(int i)
	{
		// This needs a delaySecFloat entry for every groupObjs index.
		yield return new WaitForSeconds(delaySecFloat[i]);
		groupObjs[i].SetActive(true);
	}

}
