/*
 * Draws the main menu with Unity's immediate-mode GUI, choosing on each call among the title
 * screen, the instructions, the track list and a loading caption from the trackAttack and
 * howToPlay flags and the controller's loading and playing states. Each piece of text is drawn
 * twice: first through TextController.OutlineText for a black outline, then as the real label or
 * button on top, so both calls must share the same rect and style. The track list shows each
 * Song's stored score and multiplier text, and Clear Data hands off to ScoreBoard to wipe and
 * reload them.
 */
using UnityEngine;

// Script creates the GUI for the various elements in the main menu
public class StartScreen : MonoBehaviour {

    GameController gameController;
    public GUISkin basicSkin;
    /// <summary>
    /// Set by the Track Attack button and cleared by Back. Together with howToPlay it decides which
    /// screen OnGUI draws, and the title screen shows when both are false.
    /// </summary>
    public bool trackAttack;
    public bool howToPlay;
    /// <summary>
    /// Kept between OnGUI calls so the track list stays scrolled where the player left it.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;

	void Start () {
        gameController = GameObject.Find("__GameController").GetComponent<GameController>();
	}
	
	void Update () {

	}

     void OnGUI()
    {
        //basic variables for text stuff
        GUI.skin = basicSkin;
        // A fresh style is built on every call because the branches below change its size,
        // alignment and wrapping, and OutlineText changes its colour.
        GUIStyle style = new GUIStyle();
        style.normal.textColor = Color.white;
        style.alignment = TextAnchor.MiddleCenter;
        //generic positioning
        Rect rect = new Rect(Screen.width / 2 - 600, Screen.height -40, 1200, 30);
        style.fontSize = 14;
        TextController.OutlineText(rect, "Copyright 2014 MidaTix \n Music is copyright to their respective artists. Used with permission.", style, 1);
        GUI.Label(rect, "Copyright 2014 MidaTix \n Music is copyright to their respective artists. Used with permission.", style);

        if (!trackAttack && !howToPlay)//main stuoff
        {
            rect = new Rect(Screen.width / 2 - 300, Screen.height / 2 - 140, 600, 60);
            style.fontSize = 90;
            TextController.OutlineText(rect, "VertigoEX", style, 2);
            GUI.Label(rect, "Vertigo<color=red>EX</color>", style);
            style.fontSize = 40;

            rect = new Rect(Screen.width / 2 - 150, Screen.height / 2 + 40, 300, 40);
            TextController.OutlineText(rect, "Track Attack", style, 2);
            if (GUI.Button(rect, "Track Attack", style))
            {
                trackAttack = true;
            }

            rect = new Rect(Screen.width / 2 - 100, Screen.height / 2 + 120, 200, 40);
            TextController.OutlineText(rect, "Endless", style, 2);
            if (GUI.Button(rect, "Endless", style))
            {
                // Track 0 is the endless track, and the Track Attack list below skips it.
                gameController.StartGame(0);
            }

            rect = new Rect(Screen.width / 2 - 150, Screen.height / 2 + 200, 300, 40);
            TextController.OutlineText(rect, "How to Play", style, 2);
            if (GUI.Button(rect, "How to Play", style))
            {
                howToPlay = true;
            }
        }

        // Back is offered on the instructions and on the track list. It is hidden while a track is
        // loading or playing, when the list itself is gone.
        if ((trackAttack && (!gameController.loading && !gameController.playing)) || howToPlay)//backing out
        {
            style.fontSize = 40;
            rect = new Rect(128, Screen.height - 96, 128, 40);
            TextController.OutlineText(rect, "Back", style, 2);
            if (GUI.Button(rect, "Back", style))
            {
                trackAttack = false;
                howToPlay = false;
            }
            
        }

        if(howToPlay)//how to play menu
        {
            style.fontSize = 40;
            style.alignment = TextAnchor.UpperLeft;
            // Wrapping lets the long instructions string break within the 512-wide group.
            style.wordWrap = true;

            rect = new Rect(Screen.width / 2 - 150, 80, 300, 40);
            TextController.OutlineText(rect, "How to Play", style, 2);
            GUI.Label(rect, "How to Play", style);

            GUI.BeginGroup(new Rect(Screen.width / 2 - 256, 128, 512, 512));
            rect = new Rect(0, 0, 512, 20);
            style.fontSize = 20;
            string instructions = "Avoid obstacles as you fly through the level. \n The longer you fly without hitting anything, the higher your score.\n " +
                "\nFly through the score multipliers to gain an even bigger boost to your score.\n " +
                "\nWASD or Arrow keys to move.\nShift to toggle fine movement.\nControl to toggle practice guides.\n " +
                "\nPress escape at any time while playing to exit to main menu. \n \nAny track with EX will be harder.";
            TextController.OutlineText(rect, instructions, style, 1);
            GUI.Label(rect, instructions, style);
            GUI.EndGroup();
        }

        if (trackAttack && (!gameController.loading && !gameController.playing))//main level select menu
        {
            //header
            style.fontSize = 40;
            rect = new Rect(Screen.width / 2 - 150, 80, 300, 40);
            TextController.OutlineText(rect, "Track Attack", style, 2);
            GUI.Label(rect, "Track Attack", style);

            style.alignment = TextAnchor.UpperLeft;//making list scrollable
            // The scroll content is 60 pixels tall per entry in songs, matching the 60-pixel row
            // pitch TrackAttack uses, so the view scrolls once the rows pass the 512-pixel window.
            scrollPosition = GUI.BeginScrollView(new Rect(Screen.width/2 - 300, 128, 600, 512), scrollPosition, new Rect(0, 0, 600, 60 * gameController.songs.Length));
            TrackAttack(style);//track attack selection, pass on text style
            GUI.EndScrollView();

            //extra stuff
            style.fontSize = 40;
            style.alignment = TextAnchor.UpperRight;
            rect = new Rect(Screen.width - 392, Screen.height - 96, 264, 40);
            TextController.OutlineText(rect, "Clear Data", style, 2);
            if (GUI.Button(rect, "Clear Data", style))//clear all saved data
            {
                // ClearData deletes every PlayerPrefs key and reloads the songs, so the rows drawn
                // next show zero scores and "0 / 0" multipliers.
                GameObject.Find("ScoreBoard").GetComponent<ScoreBoard>().ClearData();
            }
        }

        // This caption shows whenever the controller is loading or playing; the track list and its
        // Back button are hidden in that state.
        if (gameController.loading || gameController.playing)//loading bar
        {
            //header
            style.fontSize = 90;
            style.alignment = TextAnchor.MiddleCenter;
            rect = new Rect(Screen.width / 2 - 300, Screen.height / 2 - 100, 600, 60);
            TextController.OutlineText(rect, "Loading", style, 2);
            GUI.Label(rect, "Loading", style);
        }
    }

    /// <summary>
    /// Builds one clickable row per song except index 0, placing song i at y = 60 × (i − 1) so the
    /// list starts at the top of the scroll view. The style passed in is the caller's and is
    /// changed in place, so font size, alignment and colour carry over from one row to the next.
    /// </summary>
    public void TrackAttack(GUIStyle bigText)
    {//number for track
        int i = 0;
        Rect rect = new Rect();
        string stuffToWrite = string.Empty;
        //creating buttons for various tracks
        foreach (GameObject song in gameController.songs)
        {
            if (i > 0)
            {
                // For example, a songLength of 185.7 casts to 185, giving 3 minutes and 5 seconds.
                int minutes = (int)song.GetComponent<Song>().songLength / 60;//seconds turned to minutes semicolon seconds using remainder operator
                int seconds = (int)song.GetComponent<Song>().songLength % 60;
                string secString = seconds.ToString();
                // Pads single-digit seconds so that 185 seconds reads 3:05 rather than 3:5.
                if (seconds < 10)
                {
                    secString = "0" + seconds.ToString();
                }
                string songLength = minutes.ToString() + ":" + secString;

                GUI.BeginGroup(new Rect( 0 ,  60 * (i - 1), 580, 50));
                // The full-row button has no text of its own. The labels drawn after it lie on
                // top, and a click starts track i.
                if (GUI.Button(new Rect(0, 0, 580, 50), string.Empty, bigText))
                {
                    gameController.StartGame(i);
                }
                
                 bigText.fontSize = 30;
                 bigText.alignment = TextAnchor.UpperLeft;

                //title of track
                rect = new Rect(8, 0, 240, 40);
                stuffToWrite = song.GetComponent<Song>().songTitle;
                TextController.OutlineText(rect, stuffToWrite, bigText, 1);
                GUI.Label(rect, stuffToWrite, bigText);
                //credit to the artist
                bigText.fontSize = 20;
                rect = new Rect(8, 30, 240, 20);
                stuffToWrite = "by " + song.GetComponent<Song>().songArtist;
                TextController.OutlineText(rect, stuffToWrite, bigText, 1);
                GUI.Label(rect, stuffToWrite, bigText);
                //song length
                bigText.fontSize = 20;
                bigText.alignment = TextAnchor.UpperRight;
                rect = new Rect(240, 0, 140, 30);
                TextController.OutlineText(rect, songLength, bigText, 1);
                GUI.Label(rect, songLength, bigText);
                //EX modifier on songs
                if (song.GetComponent<Song>().songMod > 1)
                {
                    rect = new Rect(240, 30, 140, 20);
                    TextController.OutlineText(rect, "EX", bigText, 1);
                    bigText.normal.textColor = new Color(.98f, .2f, .2f);
                    // The red set here stays on the style, but the next OutlineText call resets
                    // the colour to white on return, so the score label after it is still white.
                    GUI.Label(rect, "EX", bigText);
                }
                //data coming from scoreboard
                rect = new Rect(372, 0, 200, 20);
                stuffToWrite = LeadingZeros(song.GetComponent<Song>().highScore);
                TextController.OutlineText(rect, stuffToWrite, bigText, 1);
                GUI.Label(rect, stuffToWrite, bigText);
                //multipliers
                stuffToWrite = song.GetComponent<Song>().maxMultipliers;
                rect = new Rect(372, 30, 200, 20);
                TextController.OutlineText(rect, stuffToWrite, bigText, 1);
                GUI.Label(rect, stuffToWrite, bigText);
                GUI.EndGroup();  
            }
            // i advances for every song, including the skipped index 0, so it always equals the
            // song's index in gameController.songs and in StartGame.
            i++;
        }
    }

    //padding numbers on display to keep everything aligned in interest of form
    public string LeadingZeros(float f)
    {
        // Zero or negative scores return ten zeros.
        string newString = "0000000000";
        if (f > 0)
        {
            newString = string.Empty;
            // One zero is added for each power of ten above the score. For example, 1234 adds
            // zeros for 10^9 down to 10^4, six in all, giving "0000001234".
            for (float i = 1000000000; i > f; i *= .1f )
            {
                newString += "0";
            }
            newString = newString + (int)f;
        }
        return newString;
    }
}
