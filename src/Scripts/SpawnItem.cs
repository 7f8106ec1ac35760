using UnityEngine;

public class SpawnItem : MonoBehaviour {
	
	public GameObject item;
	private bool canSpawn = true;
	public int gamePos = -1;	//This is -1 for star... the game will start at zero
	
	
	public delegate void globalPosHandler(int pos, GameObject gameObject);
	public static event globalPosHandler setChildToParent;
	
	void OnEnable(){
		// While regenerating, spawn() does nothing until the event reports regeneration finished.
		LevelSetup.setRegenerating += canSpawnItem;
	}	
	
	void OnDisable(){
		LevelSetup.setRegenerating -= canSpawnItem;
	}
	
	
	// Use this for initialization
	void Start () {
		canSpawn = true;
	}
	
	//this will tell whether or not the item should be spawned.
	void canSpawnItem(bool regenerating){
		if (regenerating){
			canSpawn = false;
		} else {
			canSpawn = true;
		}
	}
	
	public void spawn () {
		// Nothing spawns during shutdown or regeneration, so no new objects appear while the scene
		// is being torn down.
		if (item != null && !Globals.isShuttingDown && canSpawn) {
			GameObject o = (GameObject)Instantiate(item, gameObject.transform.position, gameObject.transform.rotation);
			
			o.AddComponent("DestroyOnQuit");
			
			Collider2D itemColl = GetComponent<Collider2D>();
			Collider2D spawnedColl = o.GetComponent<Collider2D>();
			
			// Both the spawner and the item prefab need a Collider2D; the copy inherits the
			// spawner's trigger setting.
			spawnedColl.isTrigger = itemColl.isTrigger;
			
			//the only item that can spawn is a star, and need to do this in order to show the multiplier periodically
			//otherwise, it won't stay lit!  might as well make it general...
			if (setChildToParent != null){
				setChildToParent(gamePos, o);
			}
		}
	}
}
