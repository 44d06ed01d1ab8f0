using UnityEngine;
using PathologicalGames;
public class RedBreakAnimation : Platform {
	
	public Transform hitSpwanSpritPrefab;
	//use to spawn from pool call this one spawn other one.
	public Transform randomThingPrefab;
	private Transform myTransform;
	public bool	isActive=true;
	
	/// <summary>
	/// when this platform get hit by players
	/// </summary>
	/// <param name="collider">collider that was hit, with the direction of collision.</param>
	public override void DoAction (RaycastCollider collider, RaycastCharacterController character) {
		// Only hits from below break the brick, and only while isActive is set.
		if(isActive && collider.direction == LRC_Direction.Up){
			DoBreakAnimation();
		}
	}
	
	/// <summary>
	/// Does the break animation.Spwan 4 pices and get randomThings when it break
	/// </summary>
	private void DoBreakAnimation(){
		
		MasterAudio.PlaySound("up_brick");
		
		SpawnPool spritPool = PoolManager.Pools["SpritPool"];
		//pice animation;
		Transform piceAnimation = spritPool.Spawn(hitSpwanSpritPrefab);
		piceAnimation.position = transform.position;
		
		piceAnimation.GetComponent<BoxSpawn4Children>().doAnimation();
		// Cached before despawning so the delayed spawn can still reach this brick's parent; the
		// prop is placed at that parent's origin, not at the brick.
		myTransform = transform;
		
		//remove game box
		spritPool.Despawn(transform);
		
		// Invoke is tied to this MonoBehaviour, so the delayed call still runs only if the pooled
		// brick's component stays enabled after despawn.
		Invoke("handleSpwanRandomProp",0.2f);
		
	}
	
	/// <summary>
	/// Handles the spwan random prop after some time.Set the prop color and it's type
	/// See also <see cref="RandomPopup"/>.
	/// </summary>
	private void handleSpwanRandomProp(){
		
		SpawnPool spritPool = PoolManager.Pools["SpritPool"];
		
		Transform popupProp=	spritPool.Spawn(randomThingPrefab);
		popupProp.parent = myTransform.parent;
		
		popupProp.localPosition = Vector3.zero;
		
		tk2dSprite mySprite = popupProp.gameObject.GetComponent<tk2dSprite>();
		// The popup type is read from the brick's parent, so every brick must sit under an object
		// carrying RandomPopup.
		RandomPopup randomPopup = transform.parent.gameObject.GetComponent<RandomPopup>();
		// A none type despawns the prop at once, yet CoinsJump is still added below to that pooled
		// object.
		if(randomPopup.myPopupType== RandomPopup.PopupType.none){
				spritPool.Despawn(popupProp);
		}else{
			
			string spritName;
			RandomPopup.s_type2spritname.TryGetValue(randomPopup.myPopupType, out spritName);
			if(spritName.Equals(string.Empty)){
				Debug.LogError("RandomPopup not found it's sprit");
			}else{
				int spriteId = mySprite.GetSpriteIdByName(spritName);
					mySprite.SetSprite(spriteId);
					CollectRandomProp	random= popupProp.gameObject.GetComponent<CollectRandomProp>();
					random.typeSetByCode = randomPopup.myPopupType;
				
			}
		}
		
		popupProp.gameObject.AddComponent<CoinsJump>();
		
	}
	
}
