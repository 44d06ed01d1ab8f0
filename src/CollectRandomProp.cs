/*
 * Only carries the popup type given to a spawned prop.
 */
using UnityEngine;

public class CollectRandomProp : MonoBehaviour
{
	public RandomPopup.PopupType typeSetByCode;
}
