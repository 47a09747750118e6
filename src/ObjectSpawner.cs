/*
 * Spawns obstacles at the spawner's z on a timer until maxTime. Track 0 uses Random. Other tracks
 * read Perlin noise seeded by the song's hash, so a track produces the same layout each run.
 * Objects tagged Small start a burst of copies at 0.1 s intervals, and the normal delay returns
 * when the burst ends.
 */
using UnityEngine;

public class ObjectSpawner : MonoBehaviour {
	public float defaultDelay = 1f, spawnDelay = 1f, lastSpawn;
	public float minX = -8, maxX = 8, minY = -7, maxY = 7;
	public GameObject[] spawnObjects;
	public float yRange = 14, xRange = 16;
	public int sameCount = 0, sameObject;
	public float timePassed = 0, maxTime = 60;
	public float per;
	float hashMark;
	float posPer;
	int variant;
	GameController gameController;
	int gameTrack;
	
	public GameObject winBox;

	// Use this for initialization
	void Start () {
		// Without the persistent controller, scene 0 is loaded and this spawner is disabled.
		GameObject controllerObject = GameObject.Find("__GameController");
		if (controllerObject)
			gameController = controllerObject.GetComponent<GameController>();
		if (!gameController) {
			Application.LoadLevel (0);
			enabled = false;
			return;
		}
		gameTrack = gameController.gameTrack;
		Song song = gameController.songs[gameTrack].GetComponent<Song>();
		// Spawning stops 10 s before the song ends, scaled by songMod, e.g. (200 − 10) × 1.2 = 228
		// s.
		maxTime = (song.songLength - 10) * gameController.songMod;
		hashMark = song.songHash;
		// Faster songs spawn more often, e.g. 1 / 1.2 ≈ 0.83 s.
		defaultDelay /= gameController.songMod;
		spawnDelay = defaultDelay;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.playing) {
			
			// timePassed grows only for streamed tracks, so on track 0 the maxTime checks pass
			// while maxTime is positive.
			if (gameTrack > 0) {
				timePassed += Time.deltaTime;
			} 
			
			lastSpawn -= Time.deltaTime;
			
			if (lastSpawn <= 0) {
				if (sameCount == 0 && timePassed < maxTime) {
					float randX = 0, randY = 0;
					
					int selectedObject = 0; 
						
					if (gameTrack == 0) {
						selectedObject = Random.Range (0, spawnObjects.Length);
						randX = Random.Range (minX, maxX);
						randY =  Random.Range (minY, maxY);
					}
					
					if (gameTrack > 0) {
						// The noise is scaled to 0–10 and reduced by one, e.g. 0.47 gives 4 − 1 =
						// 3. The clamp keeps the result a valid index.
						selectedObject = (int)(Mathf.PerlinNoise (per, hashMark) * 10) - 1;
						selectedObject = Mathf.Clamp (selectedObject, 0, spawnObjects.Length - 1);
						
						// The noise is scaled to the range and centred on zero, e.g. 0.25 × 16 − 8
						// = −4.
						randX = Mathf.PerlinNoise (posPer / xRange, hashMark) * xRange;
						randX -= xRange / 2;
						posPer += 3.9611664f;
						
						randY = Mathf.PerlinNoise (posPer / yRange, hashMark) * yRange;
						randY -= yRange / 2;
						posPer += 3.9611664f;
					}
					
						
					GameObject obj = Instantiate (spawnObjects[selectedObject], new Vector3(randX, randY, transform.position.z), Quaternion.identity) as GameObject;
					obj.GetComponent<ObjectMovement>().variant = variant;
					variant ++;
						
					// The tag decides placement: Enemy is moved 1.5 units inside the bounds,
					// Animated goes to the centre, and LockY is placed on y 0.
					if (obj.tag == "Enemy") {
						randX = Mathf.Clamp (randX, minX + 1.5f, maxX - 1.5f);
						randY = Mathf.Clamp (randY, minY + 1.5f, maxY - 1.5f);
						obj.transform.position = new Vector3 (randX, randY, transform.position.z);
					}
					
					if (obj.tag == "Animated") {
						obj.transform.position = new Vector3 (0, 0, transform.position.z);
					}
					
					if (obj.tag == "LockY") {
						obj.transform.position = new Vector3 (randX, 0, transform.position.z);
					}
					
					if (obj.tag == "Small") {
						if (gameTrack == 0)
							sameCount += Random.Range (3, 10);
						
						if (gameTrack > 0) {
							// On streamed tracks sameCount is replaced, not added to, and can be
							// 0, which means no burst.
							sameCount = (int)(Mathf.PerlinNoise (posPer, hashMark) * 10); 
							posPer += .4951458f;
						}
						
						spawnDelay = .1f;
						sameObject = selectedObject;
					}
					
					if (obj.tag == "Default") {
						obj.transform.position = new Vector3 (randX, randY, transform.position.z);
					}
					
					lastSpawn = spawnDelay;
					per += .1f;
				}
				
				// Right after a Small spawn this branch runs in the same frame, so the first copy
				// appears immediately.
				if (sameCount > 0 && maxTime > timePassed) {
					sameCount --;
					float randX = 0, randY = 0;
					
					if (gameTrack == 0) {
						randX = Random.Range (minX, maxX);
						randY =  Random.Range (minY, maxY);
					}
					
					if (gameTrack > 0) {
						// Burst copies spread wider than single spawns, e.g. ±10 on x instead of
						// ±8.
						randX = Mathf.PerlinNoise (posPer, hashMark) * (xRange+ 4);
						randX -= (xRange + 4) / 2;
						posPer += 11.883499f;
						
						randY = Mathf.PerlinNoise (posPer, hashMark) * (yRange + 2);
						randY -= (yRange + 2) / 2;
						posPer += 11.883499f;
					}
					
					Instantiate (spawnObjects[sameObject], new Vector3(randX, randY, transform.position.z), Quaternion.identity);

					lastSpawn = spawnDelay;
				}
			}
			
			if (sameCount == 0) {
				spawnDelay = defaultDelay;
			}
		}
	}
}
