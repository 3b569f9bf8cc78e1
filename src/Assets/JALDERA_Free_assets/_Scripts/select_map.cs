/*
 * A menu screen built with Unity's immediate-mode GUI that switches between three panels: options,
 * track selection and race mode. The selectMap, options and mode_game flags decide which panel
 * OnGUI draws, and each panel's buttons set them. All lasting state lives in PlayerPrefs: money,
 * the current track index, unlock flags, best results and settings. Each frame, Update reads that
 * state back and fills in the fixed targets of the current track. OnGUI draws from those fields
 * and writes choices and purchases straight back to PlayerPrefs, so they show from the next frame
 * on. Buttons load the garage or race scene, or open a store page.
 */
using UnityEngine;

public class select_map : MonoBehaviour {

public AudioSource click;
/// <summary>
/// Unlock price per track, 1000 per index step: track 0 is free and track 3 costs 3000. Update
/// fills only the entry for the current index.
/// </summary>
private int[] price_map = new int[8];
public float[] dimensions;
/// <summary>
/// 1 when the current track is unlocked in PlayerPrefs, 0 while it is locked.
/// </summary>
private int open_map;
private int distance_track;
private int point_drift;
private int your_position;
private int prize;
private int money;
private int mode_race;
private int indexMap;
private float  your_point_drift;
/// <summary>
/// Target and best race times in seconds, each split into whole minutes and remaining seconds for
/// display.
/// </summary>
private float time_race;
private float time_race_ss ;
private float time_race_mm;
private float your_time_race;
private float your_time_race_ss;
private float your_time_race_mm;
/// <summary>
/// Set when a scene load is requested, so that OnGUI draws a "Loading..." label over the active
/// panel.
/// </summary>
private bool loading;
/// <summary>
/// True while the unlock confirmation overlay is shown. Most other buttons check it, so clicks do
/// nothing while the overlay is up.
/// </summary>
private bool buy_map_info = false;
private bool options;
private bool mode_game;
private bool selectMap;


/// <summary>
/// One picture style per track, indexed by indexMap. Its length limits how far the Next arrow can
/// go.
/// </summary>
public GUIStyle[] map; 
public GUIStyle blackout;
public GUIStyle locking;
public GUIStyle completed;
public GUIStyle active;

public GUIStyle mode_game_txture;
public GUIStyle frame;
public GUIStyle frame_box;
public GUIStyle options_mode;
public GUIStyle button;
public GUIStyle more_game;
public GUIStyle fon_map;
public GUIStyle map_Back;
public GUIStyle map_Next;
public GUIStyle fon;

public GUIStyle clear_button;
public GUIStyle text;

// Use this for initialization
void Start () {

		//Setting font size according to the screen width
button.fontSize = Screen.width / 35;
// On a screen 1920 pixels wide, locking text gets size 96 and blackout text gets 64.
locking.fontSize = Screen.width / 20;
blackout.fontSize = Screen.width / 30;

		
		// The race mode is reset to the first option each time this scene starts, so the Race mode
		// panel highlights column 0 by default.
		PlayerPrefs.SetInt ("mode_race", 0);

		indexMap = PlayerPrefs.GetInt ("indexMap");
				
				// An index of 0 is also what a missing key returns, so track 0 is marked open and
				// the first track is not shown as locked on first launch.
				if(indexMap == 0){PlayerPrefs.SetInt("open_map_" + indexMap , 1);}
	

// Starts on the track selection panel with no purchase overlay.
loading = false;
selectMap = true;
buy_map_info = false;

}
	
	
	
	// Update is called once per frame
void Update () {
		// Money and the index are read again every frame, so a purchase or an arrow click made in
		// OnGUI takes effect on the next frame.
		money = PlayerPrefs.GetInt ("money");
		indexMap = PlayerPrefs.GetInt ("indexMap");
		
		your_time_race = PlayerPrefs.GetFloat ("your_time_race_" + indexMap);
		your_point_drift = PlayerPrefs.GetFloat ("your_point_drift_" + indexMap);
		open_map = PlayerPrefs.GetInt("open_map_" + indexMap);
				
				//Conversion seconds and minutes
				if(your_time_race == 0){PlayerPrefs.SetFloat("your_time_race_" + indexMap , 1000);}
				your_time_race_mm = Mathf.Floor(your_time_race / 60);
				
				if(your_time_race_mm < 1)
				{
			// Under a minute the value is only rounded to tenths, so 45.27 becomes 0 minutes and
			// 45.3 seconds.
			your_time_race_ss = Mathf.Round (your_time_race * 10) / 10;			
				}
				else
				{	
				
			// Past a minute the whole minutes are taken off the rounded time, so 76 gives 1 minute
			// and 76 - 60 = 16 seconds, shown as "1:16".
			your_time_race_ss  = (Mathf.Round (your_time_race * 10) / 10) - 60 * your_time_race_mm;					
				}
				
		your_position = PlayerPrefs.GetInt ("your_position_" + indexMap);
		// Position 0 means no race is recorded. It is stored as 5, which OnGUI shows as "- - -"
		// and which never meets the first-place target.
		if(your_position == 0){PlayerPrefs.SetInt("your_position_" + indexMap , 5);}


		// Fixed targets per track: length in metres, time to beat in seconds, drift points to
		// exceed, and prize. If the index matches none of these checks, the values from the
		// previous frame stay.
		if (indexMap == 0) {
distance_track = 1700;
time_race = 76;
point_drift = 1000;
prize = 500;
}

		if (indexMap == 1) {
distance_track = 2300;
time_race = 100;
point_drift = 1500;
prize = 750;
}

		if (indexMap == 2) {
distance_track = 2640;
time_race = 103;
point_drift = 1750;
prize = 1000;
}

		if (indexMap == 3) {
distance_track = 3050;
time_race = 112;
point_drift = 2000;
prize = 1250;
}

		if (indexMap == 4) {
distance_track = 4200;
time_race = 150;
point_drift = 2150;
prize = 1500;
}

		if (indexMap == 5) {
distance_track = 5640;
time_race = 190;
point_drift = 2300;
prize = 1750;
}

		if (indexMap == 6) {
distance_track = 4880;
time_race = 158;
point_drift = 2400;
prize = 2000;
}

		if (indexMap == 7) {
distance_track = 4300;
time_race = 125;
point_drift = 2400;
prize = 2250;
}

		// Price for the current track: index 5 gives 5000.
		price_map [indexMap] = 1000 * indexMap;

		//Conversion seconds and minutes
		time_race_mm = Mathf.Floor(time_race / 60);
				
				if(time_race_mm < 1)
				{
			// The target time is split the same way as the best time above, so 103 seconds becomes
			// 1 minute and 43 seconds.
			time_race_ss = Mathf.Round (time_race * 10) / 10;			
				}
				else
				{	
				
			time_race_ss  = (Mathf.Round (time_race * 10) / 10) - 60 * time_race_mm;					
				}
}
	



void OnGUI () {

// The full-screen background is drawn first, so every later widget appears on top of it.
GUI.Box(new Rect(0, 0, Screen.width , Screen.height),string.Empty, fon);


text.fontSize = Screen.width / 25;
text.normal.textColor = Color.white;
text.alignment = TextAnchor.UpperLeft;
// The current balance stays in the top-left corner on every panel.
GUI.Label(new Rect(Screen.width * 0.12f ,Screen.height * 0.04f , Screen.width /5, Screen.height /10), money + " $", text); 

// An invisible top-right button opens the options panel. The button is still drawn while the
// overlay is up, but clicks on it are ignored then.
if(GUI.Button(new Rect(Screen.width / 1.1f, 0 , Screen.width /11.2f, Screen.height/7),string.Empty,clear_button) && buy_map_info == false){

click.Play();

selectMap = false;
options = true;
mode_game = false;

}
		

		if (options == true) {


text.fontSize = Screen.width / 20;
text.normal.textColor = Color.grey;
text.alignment = TextAnchor.UpperCenter;
GUI.Label (new Rect (0,Screen.height * 0.03f , Screen.width , Screen.height /5 ), "Options", text);

GUI.Box(new Rect(Screen.width / 4 , Screen.height / 4.8f , Screen.width / 2 , Screen.height / 1.7f), string.Empty, options_mode);

				// frame_box marks the chosen control scheme: the left box for 0 and the right box
				// for any other value.
				if(PlayerPrefs.GetInt("control") == 0){GUI.Box(new Rect(Screen.width / 4.12f , Screen.height / 5.16f ,Screen.width / 4.93f , Screen.height/ 4.14f), string.Empty, frame_box);}
				else{GUI.Box(new Rect(Screen.width / 1.81f , Screen.height / 5.16f ,Screen.width / 4.93f , Screen.height/ 4.14f), string.Empty, frame_box);}
				
				// The same marking is used for sound: left for 0, right otherwise.
				if(PlayerPrefs.GetInt("sound") == 0){GUI.Box(new Rect(Screen.width / 4.08f , Screen.height / 2.12f ,Screen.width / 5.2f , Screen.height / 3.08f), string.Empty, frame);}
				else{GUI.Box(new Rect(Screen.width / 1.8f , Screen.height / 2.12f ,Screen.width / 5.2f , Screen.height / 3.08f), string.Empty, frame);}
				
				// Invisible buttons sit over the same rectangles as the frames, so clicking a
				// picture stores its value and the frame moves on the next repaint.
				if(GUI.Button (new Rect(Screen.width / 4.12f , Screen.height / 5.16f ,Screen.width / 4.93f , Screen.height/ 4.14f), string.Empty, clear_button)){

click.Play();

				PlayerPrefs.SetInt("control" , 0);
				}

				if(GUI.Button (new Rect(Screen.width / 1.81f , Screen.height / 5.16f ,Screen.width / 4.93f , Screen.height/ 4.14f), string.Empty, clear_button)){

click.Play();

				PlayerPrefs.SetInt("control" , 1);
				}
				

				
				if(GUI.Button (new Rect(Screen.width / 4.08f , Screen.height / 2.12f ,Screen.width / 5.2f , Screen.height / 3.08f), string.Empty, clear_button)){

click.Play();

				PlayerPrefs.SetInt("sound" , 0);
				}

				if(GUI.Button (new Rect(Screen.width / 1.8f , Screen.height / 2.12f ,Screen.width / 5.2f , Screen.height / 3.08f), string.Empty, clear_button)){

click.Play();

				PlayerPrefs.SetInt("sound" , 1);
				}

// Close returns to track selection.
if(GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Close", button)){

click.Play();

selectMap = true;
options = false;
mode_game = false;

}

}

		if (selectMap == true) {

				text.fontSize = Screen.width / 20;
				text.normal.textColor = Color.grey;
				text.alignment = TextAnchor.UpperCenter;
				GUI.Label (new Rect (0,Screen.height * 0.03f , Screen.width , Screen.height /5 ), "Select map", text);

				GUI.Box(new Rect(Screen.width / 4.3f , Screen.height / 5 , Screen.width / 1.87f , Screen.height / 1.65f), string.Empty, fon_map);
				// The picture of the current track is drawn over the fon_map box in the same
				// rectangle.
				GUI.Box(new Rect(Screen.width / 4.3f , Screen.height / 5 , Screen.width / 1.87f , Screen.height / 1.65f), string.Empty, map[indexMap]);

				text.fontSize = Screen.width / 20;
				text.normal.textColor = Color.white;
				text.alignment = TextAnchor.UpperCenter;
				// Shown to the player counting from 1, so index 0 reads "Track 1".
				GUI.Label (new Rect (Screen.width / 5.6f,Screen.height / 3.8f , Screen.width / 2.08f , Screen.height /5 ), "Track " + (indexMap + 1), text);
				
				text.fontSize = Screen.width / 38;
				GUI.Label (new Rect (Screen.width / 1.79f,Screen.height / 1.93f , Screen.width /5 , Screen.height /5 ), distance_track + " m.", text);
								
				// All three targets must be beaten, using strict comparisons. For track 0 this
				// means a best time under 76 s, first place, and more than 1000 drift points. The
				// badge is then shown and the next track's open flag is set. Default values of
				// 1000 s and position 5 keep untouched tracks from qualifying.
				if(your_time_race <time_race && your_position == 1 && point_drift < your_point_drift){
				
				GUI.Box(new Rect(Screen.width / 1.49f , Screen.height / 1.56f ,Screen.width / 10.5f, Screen.height/ 6.13f), string.Empty, completed);
				
				PlayerPrefs.SetInt("open_map_" + (indexMap + 1) , 1);
				
				}	
				
				// The bounds check comes first, so on the last track the arrow is not drawn at
				// all. The new index is saved for Update to read.
				if(indexMap < map.Length - 1 && GUI.Button (new Rect(Screen.width/1.145f, Screen.height / 2.3f ,Screen.width/10, Screen.height/6), string.Empty, map_Next) && indexMap < map.Length && buy_map_info == false){

click.Play();

indexMap = indexMap + 1;
				

PlayerPrefs.SetInt("indexMap" , indexMap);


				}

				// The Back arrow is hidden on the first track for the same reason. The index is
				// saved the same way.
				if(indexMap > 0 && GUI.Button (new Rect(Screen.width * 0.025f, Screen.height / 2.3f ,Screen.width/10, Screen.height/6), string.Empty, map_Back) && indexMap > 0 && buy_map_info == false){
				
click.Play();

indexMap = indexMap - 1;

PlayerPrefs.SetInt("indexMap" , indexMap);



				}

// The button text colour is reset each pass, because the Unlock and Cancel buttons below leave the
// shared style green or red.
button.normal.textColor = Color.white;
// Requests the garage scene and shows the loading label until it switches.
if(GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Garage", button) && buy_map_info == false){
	
click.Play();

Application.LoadLevel("garage");

loading = true;

}
			
				// A locked track shows its price and an Unlock button, which only opens the
				// confirmation overlay.
				if(open_map == 0){

				
				locking.normal.textColor = Color.red;		
				GUI.Box(new Rect(Screen.width / 3.15f, Screen.height / 1.65f, Screen.width /18, Screen.height / 10), "" + price_map[indexMap] + " $", locking);


button.normal.textColor = Color.green;

				if(GUI.Button(new Rect(Screen.width / 1.285f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Unlock", button)){
	
click.Play();

				buy_map_info = true;
				}
				}

else{

// An unlocked track goes on to the race mode panel.
if(GUI.Button(new Rect(Screen.width / 1.285f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Next", button)){
	
click.Play();

selectMap = false;
options = false;
mode_game = true;

}

}

				if(buy_map_info == true){

				// The overlay covers the whole screen and states the price of the current track.
				GUI.Box (new Rect(0, 0 , Screen.width , Screen.height),"Unlock map for " + price_map[indexMap] + " $" ,blackout);


				// The click only counts when money covers the price. Otherwise nothing happens and
				// the overlay stays up. On success the new balance and the open flag are saved,
				// and the next Update reads open_map as 1.
				if(GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 1.7f , Screen.width /7, Screen.height/13), "Unlock",button) && money >= price_map[indexMap]){

click.Play();

				money = money - price_map[indexMap];
				
				PlayerPrefs.SetInt("money" , money);
				
				PlayerPrefs.SetInt("open_map_" + indexMap , 1);
				
buy_map_info = false;

}


button.normal.textColor = Color.red;
if(GUI.Button(new Rect(Screen.width /3, Screen.height / 1.7f , Screen.width /7, Screen.height/13), "Cancel", button)){

click.Play();

// Closes the overlay without changing money or unlock state.
buy_map_info = false;

				}

				}

		}
if (mode_game == true) {


text.fontSize = Screen.width / 20;
text.normal.textColor = Color.grey;
text.alignment = TextAnchor.UpperCenter;
GUI.Label (new Rect (0,Screen.height * 0.03f , Screen.width , Screen.height /5 ), "Race mode", text);

GUI.Box(new Rect(Screen.width / 9.55f , Screen.height / 6.9f , Screen.width / 1.27f , Screen.height / 1.4f), string.Empty, mode_game_txture);

// The highlight follows the stored mode_race value, with one rectangle per column.
if(PlayerPrefs.GetInt("mode_race") == 0){GUI.Box(new Rect(Screen.width / 9.51f , Screen.height / 6.85f , Screen.width / 3.74f , Screen.height / 1.4f), string.Empty, active);}
if(PlayerPrefs.GetInt("mode_race") == 1){GUI.Box(new Rect(Screen.width / 2.7f , Screen.height / 6.85f , Screen.width / 3.9f , Screen.height / 1.4f), string.Empty, active);}
if(PlayerPrefs.GetInt("mode_race") == 2){GUI.Box(new Rect(Screen.width / 1.59f , Screen.height / 6.85f , Screen.width / 3.8f , Screen.height / 1.4f), string.Empty, active);}

// Invisible buttons over the three columns store modes 0, 1 and 2 under mode_race. The highlight
// above picks the change up on the next repaint.
if(GUI.Button (new Rect(Screen.width / 7.1f, Screen.height / 4.75f, Screen.width / 4.95f, Screen.height / 1.68f), string.Empty, clear_button)){

click.Play();

				mode_race = 0;
				
				PlayerPrefs.SetInt("mode_race" ,mode_race);
				}


if(GUI.Button (new Rect(Screen.width / 2.52f, Screen.height / 4.75f, Screen.width / 4.95f, Screen.height / 1.68f), string.Empty, clear_button)){

click.Play();

				mode_race = 1;
				
				PlayerPrefs.SetInt("mode_race" ,mode_race);
				}

				
				if(GUI.Button (new Rect(Screen.width / 1.53f, Screen.height / 4.75f, Screen.width / 4.95f, Screen.height / 1.68f), string.Empty, clear_button)){

click.Play();

				mode_race = 2;
				
				PlayerPrefs.SetInt("mode_race" ,mode_race);
				}

				

				
				// Each target gets its own badge in its column, unlike the track badge, which
				// needs all three.
				if(your_time_race < time_race){

				GUI.Box(new Rect(Screen.width / 4.05f , Screen.height / 1.575f ,Screen.width / 10.5f, Screen.height/ 6.13f), string.Empty, completed);
				
				}
				
				if(your_position == 1){

				GUI.Box(new Rect(Screen.width / 1.986f , Screen.height / 1.575f ,Screen.width / 10.5f, Screen.height/ 6.13f), string.Empty, completed);
				
				}
				
				if(point_drift < your_point_drift){

				GUI.Box(new Rect(Screen.width / 1.315f , Screen.height / 1.575f ,Screen.width / 10.5f, Screen.height/ 6.13f), string.Empty, completed);
				
				}

text.fontSize = Screen.width / 40;
text.normal.textColor = Color.white;
text.alignment = TextAnchor.UpperCenter;
				
				//first col
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 2.11f, Screen.width / 4.95f, Screen.height / 10), "Time:", text);
				// The target time is shown as minutes:seconds, for example "1:43 min." for 103
				// seconds.
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.93f, Screen.width / 4.95f, Screen.height / 10), time_race_mm + ":" + time_race_ss + " min.", text);

text.normal.textColor = Color.yellow;
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.767f, Screen.width / 4.95f, Screen.height / 10), "Your time:", text);
				// 1000 is the "no time recorded" value set in Update.
				if(your_time_race == 1000){GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), "- - : - -", text);}
				else{
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), your_time_race_mm + ":" + your_time_race_ss + "min.", text);}

text.normal.textColor = Color.green;				
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.51f, Screen.width / 4.95f, Screen.height / 10), "Prize:", text);
				GUI.Label (new Rect(Screen.width / 7.1f, Screen.height / 1.41f, Screen.width / 4.95f, Screen.height / 10), prize + " $", text);
				
text.normal.textColor = Color.white;
				//2nd col
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 2.11f, Screen.width / 4.95f, Screen.height / 10), "Position:", text);
				// The position target is always first place, so this text is fixed.
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.93f, Screen.width / 4.95f, Screen.height / 10), "1 st place", text);

text.normal.textColor = Color.yellow;
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.767f, Screen.width / 4.95f, Screen.height / 10), "Your position:", text);
				// 5 is the "no race recorded" value set in Update.
				if(your_position == 5){GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), "- - -", text);}
				else{
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), your_position + " st place", text);}

text.normal.textColor = Color.green;
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.51f, Screen.width / 4.95f, Screen.height / 10), "Prize:", text);
				// The same prize is shown under every column.
				GUI.Label (new Rect(Screen.width / 2.52f, Screen.height / 1.41f, Screen.width / 4.95f, Screen.height / 10), prize + " $", text);

text.normal.textColor = Color.white;
				//3rd col
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 2.11f, Screen.width / 4.95f, Screen.height / 10), "Points drift:", text);
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.93f, Screen.width / 4.95f, Screen.height / 10), "" + point_drift , text);

text.normal.textColor = Color.yellow;
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.767f, Screen.width / 4.95f, Screen.height / 10), "Your points:", text);
				// A drift score of 0 means none is recorded yet.
				if(your_point_drift == 0){GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), "- - -", text);}
				else{
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.63f, Screen.width / 4.95f, Screen.height / 10), "" + your_point_drift, text);}
text.normal.textColor = Color.green;
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.51f, Screen.width / 4.95f, Screen.height / 10), "Prize:", text);
				GUI.Label (new Rect(Screen.width / 1.53f, Screen.height / 1.41f, Screen.width / 4.95f, Screen.height / 10), prize + " $", text);

// Back returns to track selection without changing the chosen race mode.
if(GUI.Button(new Rect(Screen.width * 0.02f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Back", button)){

click.Play();

selectMap = true;
options = false;
mode_game = false;

}

if(GUI.Button(new Rect(Screen.width / 1.285f, Screen.height / 1.15f , Screen.width /5, Screen.height/10), "Play", button)){

click.Play();

			// Loads the race scene. The track index and race mode it needs are already in
			// PlayerPrefs.
			Application.LoadLevel("map");
			
			loading = true;
			}	
		}

// This store button is drawn on every panel and opens an external page.
if(GUI.Button(new Rect(Screen.width / 3.5f , Screen.height / 1.17f , Screen.width / 2.35f , Screen.height / 7.5f), string.Empty, more_game))
{

Application.OpenURL ("http://play.google.com/store/apps/developer?id=SampleDeveloper");

}

// Drawn last, so the label sits above whichever panel is active after a scene load has been
// requested.
if(loading == true) {

text.fontSize = Screen.width / 25;
text.normal.textColor = Color.white;
GUI.Label(new Rect(0,Screen.height / 1.38f,Screen.width, Screen.height/2), "Loading...", text);

}
}
}
