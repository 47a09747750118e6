using UnityEngine;

//Script for containing information on the song.
public class Song : MonoBehaviour {

    public AudioClip songFile;
    public float songLength;
    /// <summary>
    /// Seeds the Perlin noise that ObjectSpawner places this track's obstacles by.
    /// </summary>
    public float songHash;
    public string songTitle;
    public string songArtist;
    public float highScore;
    public bool finished;
    public bool perfected;

    public float songMod = 1;

    /// <summary>
    /// LoadData overwrites this, and uses "0 / 0" when nothing is saved.
    /// </summary>
    public string maxMultipliers = "00 / 00";//calculated on loading level
}
