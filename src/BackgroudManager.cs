/*
 * On Start, moves this object under the main tk2d camera if any active child's name contains "2d",
 * so it then moves with the camera.
 */
using System;
using UnityEngine;

public class BackgroudManager : MonoBehaviour {
    void Start()
    {
        int childCount = this.transform.childCount;

		tk2dCamera cam = GameCommonVar.getMainCamera();
		
        for (int i = 0; i < childCount; i++)
        {
            Transform trans = this.transform.GetChild(i);
            if (trans.gameObject.name.Contains("2d") &&  trans.gameObject.activeSelf)
            {
				this.transform.parent = cam.transform ;
				break;
            }
        }


    }
    void Update()
    {
       
    }
}
