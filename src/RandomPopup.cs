using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On a brick's parent: what the brick pops out when it breaks.
/// </summary>
public class RandomPopup : MonoBehaviour
{
	public enum PopupType { none, coin, mushroom }

	public PopupType myPopupType;

	public static Dictionary<PopupType, string> s_type2spritname = new Dictionary<PopupType, string>
	{
		{ PopupType.coin, "coin_0001" },
		{ PopupType.mushroom, "mushroom" },
	};
}
