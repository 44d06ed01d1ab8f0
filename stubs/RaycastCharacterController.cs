// Stand-in for the raycast character controller. Its part, calling DoAction on the platforms its rays
// hit, is played by the example and the tests.
using UnityEngine;

public enum LRC_Direction { Up, Down, Left, Right }

public class RaycastCollider
{
	public LRC_Direction direction;
}

public class RaycastCharacterController : MonoBehaviour
{
}

public class Platform : MonoBehaviour
{
	public virtual void DoAction(RaycastCollider collider, RaycastCharacterController character) { }
}
