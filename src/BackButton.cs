/*
 * Passes a back press to gameManager as OnLevelSenseBack, except while a dialog is showing.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{

    public GameObject gameManager;

    void onBackButton()
    {
		if(DialogHelper.isShowing)
			return;
        gameManager.SendMessage("OnLevelSenseBack", SendMessageOptions.DontRequireReceiver);
    }

}
