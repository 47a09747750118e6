/*
 * While a track is playing, scrolls the wall's main and normal-map textures vertically together,
 * at half the forward speed scaled by songMod.
 */
using UnityEngine;

//Scroll for droid back wall.
public class WallScroll : MonoBehaviour {

	public float textureOffset;
	public GameController gameController;

	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	void Update () {
        if (gameController.playing)
        {
            // sharedMaterial is changed, so every renderer using this material scrolls too.
            renderer.sharedMaterial.mainTextureOffset = new Vector2(0, textureOffset);
            renderer.sharedMaterial.SetTextureOffset("_BumpMap", new Vector2(0, textureOffset));
            textureOffset -= gameController.forwardSpeed * Time.deltaTime * 0.5f * gameController.songMod;
        }
	}
}
