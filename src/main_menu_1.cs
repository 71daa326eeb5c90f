/*
 * Runs the main menu scene. On Start it fills in any missing PlayerPrefs defaults and copies the
 * stored volumes into GameManager1. It then unlocks or locks survival mode from the stored
 * unlocked-level count and picks the first panel to show from static GameManager1 flags and the
 * tutorial prefs. The button handlers switch among the main, settings and level-selection panels.
 * Each switch tells the banner panel about the screen change and calls make_allcharater_off on the
 * object tagged "characters". The level buttons write GameManager.level_no before turning on the
 * loading panel. The exit and rating handlers go through the rate-us panel before quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class main_menu_1 : MonoBehaviour
{
	public GameObject dialog;
	public GameObject native_banner;
	/// <summary>
	/// Static so that other code can read it, such as check_for_native. Awake copies the inspector
	/// value into it on every menu load.
	/// </summary>
	public static bool ignore_country = false;
	public bool can_ignore_country = false;
	public GameObject survival_mode;
	public GameObject survival_mode_lock;

	public GameObject forced_tut_failed;
	public GameObject forced_tut_failed_health;
	public Sprite[] header_player_sprites;
	

	public GameObject banner_panel;
	public static int mission_no;
	/// <summary>
	/// These mirror whether the stored volume is exactly 0. music_clicked and sound_clicked branch
	/// on these flags, not on the current slider value.
	/// </summary>
	private bool isMusicMute,isSoundMute;
	
	public GameObject level_selection_panel, setting_menu_panel, main_menu_panel;
	public GameObject rate_us_panel;
	public GameObject adv_panel;
	public GameObject nec_panel;
	public GameObject loading_panel;
	private int level_no;
	private GameObject ads_obj;
	/// <summary>
	/// These objects are hidden when the player leaves the main panel for play or settings.
	/// </summary>
	public GameObject[] anim;
	private bool once;
	public GameObject want_to_rate;
	public GameObject[] settings_music_btn;
	public GameObject[] settings_sound_btn;
	Color default_color;
	/// <summary>
	/// Loaded from "levels_unlocked" in Start. A value above 5 shows survival mode.
	/// </summary>
	int levels_unlocked = 1;

	

	/*
========================================Functions=====================================
*/

	//------------------------------------------- A W A K E
	private void Awake ()
	{
		// Awake runs before Start, so the flag is set before check_for_native reads it two frames
		// later.
		ignore_country = can_ignore_country;
		game_data.is_game_end = false;
	
	}
	
	
	//---------------------------------------- S T A R T

	void Start ()
	{
		GameManager.is_home_loading = false;
		banner_panel.SetActive (true);
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);

		// This must run first. It writes a default volume of 0.5 when a key is absent, so the
		// HasKey checks that follow always find a key and read the stored value.
		set_player_prefs();
		if(PlayerPrefs.HasKey("music_value"))
		{
       	GameManager1.music_volume = PlayerPrefs.GetFloat("music_value");
		}
		if(PlayerPrefs.HasKey("sound_value"))
		{
       	GameManager1.sound_volume = PlayerPrefs.GetFloat("sound_value");
		}
		// Only an exact zero counts as muted, so a slider value of 0.01 is unmuted.
		isMusicMute = GameManager1.music_volume == 0f;
		isSoundMute = GameManager1.sound_volume == 0f;

		if (!PlayerPrefs.HasKey ("levels_unlocked"))
		{
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}

	
		if (!PlayerPrefs.HasKey ("yes_no_rate_us")) {
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
		}
		if (!PlayerPrefs.HasKey ("my_custom_level_fail_tut_purchase")) {
			PlayerPrefs.SetInt ("my_custom_level_fail_tut_purchase", 0);
		}
		// A value of 1 reopens the forced tutorial and advances it one step. level_btn_pressed
		// later moves this pref to 2.
		if (PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase") == 1) {
			forced_tut_failed.SetActive (true);
			forced_tut_failed.SendMessage ("SwitchNext");
		}
		if(!PlayerPrefs.HasKey("my_custom_level_fail_tut_health_purchase"))
		{
			PlayerPrefs.SetInt("my_custom_level_fail_tut_health_purchase",0);
		}
		// The health tutorial appears only after the first tutorial has reached 2, which only
		// level_btn_pressed writes.
		if(PlayerPrefs.GetInt("my_custom_level_fail_tut_health_purchase")==1 && PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase") == 2)
		{
			forced_tut_failed_health.SetActive (true);
			forced_tut_failed_health.SendMessage ("SwitchNext");
		}

		PlayerPrefs.SetString ("like_game", "yes");
		
		// For example, 6 unlocked levels enable survival mode, while 5 or fewer show the lock
		// instead.
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		if (levels_unlocked > 5) {
			survival_mode.SetActive (true);
			survival_mode_lock.SetActive (false);
		} else {
			survival_mode.SetActive (false);
			survival_mode_lock.SetActive (true);
		}

		// When make_character_selection is set, the menu opens straight to level selection. This
		// does not happen while either tutorial pref is 1. The flag is not cleared here.
		if (GameManager1.make_character_selection && PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase") != 1 && PlayerPrefs.GetInt ("my_custom_level_fail_tut_health_purchase") != 1) {
			main_menu_panel.SetActive (false);
			GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ().make_allcharater_off ();
			level_selection_panel.SetActive (true);
		
		}

		// make_weapon_selection is cleared once it is used, so the next load falls through to the
		// else branch and shows adv_panel.
		if (GameManager1.make_weapon_selection)
		{
			GameManager1.make_weapon_selection=false;
			main_menu_panel.SetActive (false);
			GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ().make_allcharater_off ();
			level_selection_panel.SetActive (true);
		
		}else
		{

			adv_panel.SetActive (true);
		}
		
		

		// The ads object is looked up once here. remove_adds repeats the lookup if it was missing.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
			

		}
	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		// This repeats the refresh that set_player_prefs already did, now after the volumes have
		// been copied from prefs.
		show_values[] value_displays = FindObjectsOfType (typeof(show_values)) as show_values[];
		foreach (show_values value_display in value_displays) {
			value_display.show();
		}
		
		// The value 1 is the default from set_player_prefs and shows the dialog. yes_consent
		// stores 2, which keeps the dialog hidden on later loads.
		if (PlayerPrefs.GetInt ("consent_taken_or_not") == 1) {
			dialog.SetActive(true);
		
		}else
		{
			dialog.SetActive(false);
		}
		// The banner is requested now and again one second later through Invoke.
		Show_Banner ();
		Invoke ("call_show_banner", 1.0f);
		StartCoroutine ("check_for_native");

	} //start
	
	
	/// <summary>
	/// temp is ignored, so any argument records consent.
	/// </summary>
	public void yes_consent(int temp)
	{
		PlayerPrefs.SetInt ("consent_taken_or_not", 2);
		dialog.SetActive (false);

	}
	
	
	IEnumerator check_for_native()
	{

		// Waiting two frames delays the country check until after Start.
		yield return null;
		yield return null;
		// Hides the native banner for one specific stored country value, unless ignore_country is
		// set.
		if(PlayerPrefs.GetString("which_country")=="Pakistan" && !ignore_country){
			native_banner.SetActive(false);
		}
	}
	
	
	void call_show_banner()
	{
		Show_Banner ();
	}
	
//------------------------------------------  P L A Y  B T N
	public void play_btn_presssed(){
		// While the forced tutorial is active (pref value 1), entering level selection advances it
		// one step.
		if (PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase") == 1) {
			GameObject.FindGameObjectWithTag ("forced_failed_tut").SendMessage ("SwitchNext");
		}
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		main_menu_panel.SetActive (false);
		GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ().make_allcharater_off ();
		level_selection_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		if (anim.Length > 0) {
			foreach (GameObject anim_obj in anim) {
				anim_obj.SetActive (false);
			}
		}

	}


//------------------------------------------  S E T T I N G  B T N
	public void setting_btn_pressed(){
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		GameObject.FindGameObjectWithTag ("characters").GetComponent<characer_selection_env> ().make_allcharater_off ();
		main_menu_panel.SetActive (false);
		
		if(read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0)==0 )
		{

			show_ads ();
		}
		setting_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
		if (anim.Length > 0) {
			foreach (GameObject anim_obj in anim) {
				anim_obj.SetActive (false);
			}
		}

		
	}

	
	//------------------------------------------  L E V E L  B T N
	public void level_btn_pressed(){
		// Starting a level ends the forced tutorial. Both tutorial prefs become 2, which lets
		// Start show the health tutorial on a later load.
		if (PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase") == 1) {
			GameObject.FindGameObjectWithTag ("forced_failed_tut").SendMessage ("CloseAll");
			PlayerPrefs.SetInt ("level_fail_first_time_tut", 2);
			PlayerPrefs.SetInt ("my_custom_level_fail_tut_purchase",2);
		}
		// Always loads the highest unlocked level. For example, levels_unlocked 4 loads level 4.
		level_no = PlayerPrefs.GetInt ("levels_unlocked");
		GameManager.level_no = level_no;

		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
				play_game ();
			
				GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
				level_selection_panel.SetActive (false);
				Camera.main.SendMessage ("Click");

		
	}

	public void level_btn_survival(){
	
		// Level number 0 is the one passed for survival mode.
		level_no = 0;
		GameManager.level_no = level_no;

		if(read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0)==0 )
		{
				show_ads ();
	
		}
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		play_game ();
		GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
		level_selection_panel.SetActive (false);
		Camera.main.SendMessage ("Click");
		
	}

	
	
	public void play_game ()
	{
		loading_panel.SetActive (true);
		// The loading panel receives "start_loading" with the string argument "1".
		loading_panel.SendMessage ("start_loading","1");
		

	}
	
	
	//------------------------------------------  B A C K  O F  L E V E L  S E L E C T I O N
	public void back_of_level_selection_pressed(){
		
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		adv_panel.SetActive (true);
		level_selection_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}
	
	
	//------------------------------------------  M U S I C  B T N
	public void music_clicked(GameObject button_clicked){
		// Toggles between 0 and 1, replacing any slider value. isMusicMute starts from the stored
		// volume, so the first click unmutes a stored 0.
		if (!isMusicMute) 
		{
			Camera.main.SendMessage ("Click");
			isMusicMute = true;
			PlayerPrefs.SetFloat("music_value",0.0f);
			GameManager1.music_volume = 0f ;	
		}
		else
		{
			Camera.main.SendMessage ("Click");
			isMusicMute = false;
			PlayerPrefs.SetFloat("music_value",1.0f);
			GameManager1.music_volume = 1f ;
		}
		
		// The button toggles its own sprite instead of reading isMusicMute, so the two must start
		// in step.
		button_clicked.SendMessage ("sprite_swap");

	}
	
	
	//------------------------------------------  S O U N D  B T N
	public void sound_clicked(GameObject sound_btnClicked){
		
		
		// Same toggle as music_clicked: if the stored volume is 0, the first click sets it to 1.
		if (!isSoundMute) 
		{
			Camera.main.SendMessage ("Click");
			isSoundMute = true;
			PlayerPrefs.SetFloat("sound_value",0.0f);
			GameManager1.sound_volume = 0f ;
			
		}
		else
		{
			Camera.main.SendMessage ("Click");
			isSoundMute = false;
			PlayerPrefs.SetFloat("sound_value",1.0f);
			GameManager1.sound_volume = 1f ;
		}
		
		sound_btnClicked.SendMessage ("sprite_swap2");
		
	}
	
	
	//------------------------------------------  B A C K
	public void back_of_setting_pressed(){
	
		setting_menu_panel.SetActive (false);
		main_menu_panel.SetActive (true);
		banner_panel.SendMessage ("screen_change",SendMessageOptions.DontRequireReceiver);
		Camera.main.SendMessage ("Click");
	}
	
	
	/// <summary>
	/// Opens nec_panel. Each of the three menu panels that is active is reported to the "nec"
	/// object through set_prev_panel and then hidden.
	/// </summary>
	public void nec_open()
	{
	
		nec_panel.SetActive (true);
		
		if (main_menu_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel",main_menu_panel);
			GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off ();		
			main_menu_panel.SetActive (false);
			
		}
		
		if (setting_menu_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel",setting_menu_panel);
			setting_menu_panel.SetActive (false);
			
		}
		
		if (level_selection_panel.activeInHierarchy == true) {
			GameObject.FindGameObjectWithTag("nec").SendMessage("set_prev_panel",level_selection_panel);
			level_selection_panel.SetActive (false);
			
		}
	
	}
	
	//-----------------------------------------  A D S
	public void show_ads(){

	}
	
	private void Show_Banner()
	{
		// The banner is requested only when ads_obj exists and read_date.dev_release is true.
		if (ads_obj != null && read_date.dev_release) {
			ads_obj.SendMessage("show_fb_custom_banner");
			
			
		}
	}
	
	
	private void Hide_Banner()
	{
		if (ads_obj != null) {
			
			
			ads_obj.SendMessage("dispose_custom_banner");
		}
	}
	
	//------------------------------------------  S H A R E
	public void share_game(){
		Share obj = (Share)FindObjectOfType (typeof(Share));
		obj.share_game ();
	}
	
	
	//------------------------------------------  P R I V A C Y
	
	public void privacy(){
		
		Application.OpenURL (links.privacy_link);
	}
	
	
	//------------------------------------------  R E M O V E  A D S
	
	public void remove_adds(){
		
		// Repeats the lookup in case the ads object was not found in Start.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
		}
		if (ads_obj != null) {
			ads_obj.SendMessage ("buy_remove_ads");
		}
		
	}
	public void Fb_open()
	{
		
	}


	
	//-------- E X I T  B T N 
	public void exit(){
		
		// Exit does not quit directly. It opens the rate-us panel.
		GameObject.FindGameObjectWithTag("characters").GetComponent<characer_selection_env>().make_allcharater_off();
		if(read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0)==0 )
		{
				show_ads ();
			
		}
		rate_us_panel.SetActive (true);
		Camera.main.SendMessage ("Click");
	}
	
	
	public void rate_us_btn_pressed(){
		// Once this is set, exit_rate quits without showing the pop-up.
		PlayerPrefs.SetInt ("rate_us_pressed", 1);
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage ("Click");
	}
	
	public void more_game_pressed(){
		Application.OpenURL (links.more_games_link);
		Camera.main.SendMessage ("Click");
	}
	
	public void open_more_games()
	{
		Application.OpenURL (links.more_games_link1);
		Camera.main.SendMessage ("Click");
	}
	
	public void show_pop_up(){
		rate_us_panel.SetActive (true);
	}
	
	public void quit(){
		
		Application.Quit ();
	}
	
	public void exit_rate(){
		
		if(read_date.dev_release && PlayerPrefs.GetInt ("Playing_first_time", 0)==0 )
		{
				show_ads ();
		}
		// If the player has not rated yet, the pop-up appears only when more than 2 levels are
		// unlocked. For example, 3 unlocked levels show it, while 2 quits.
		if (PlayerPrefs.GetInt ("rate_us_pressed",0) == 0)
		{
			if (PlayerPrefs.GetInt ("levels_unlocked") > 2) {
				show_pop_up ();
			} else {
				Application.Quit ();
			}
		}
		else{
			Application.Quit();
		}
	}
	
	/// <summary>
	/// An answer of 1 shows the rate panel and 0 quits. Any other value does nothing.
	/// </summary>
	public void yes_or_no(int answer)
	{
		if (answer == 1) {
			want_to_rate.SetActive (false);
			PlayerPrefs.SetInt ("yes_no_rate_us", 1);
			show_pop_up ();
		}else{
			if(answer == 0)
			{
				want_to_rate.SetActive (false);
				PlayerPrefs.SetInt ("yes_no_rate_us", 0);
				Application.Quit();
			}
		}
		
	}
	
	
	//---S E T  P A L Y E R  P R E F S
	private void set_player_prefs(){

		// Each default is written only when its key is absent, so existing progress is never
		// overwritten.
		if (!PlayerPrefs.HasKey ("consent_taken_or_not")) {
			PlayerPrefs.SetInt ("consent_taken_or_not", 1); // 1 for not give 2 for given third for no consent need
		}
		if (!PlayerPrefs.HasKey ("which_country")) {
			PlayerPrefs.SetString ("which_country", string.Empty);
		}

		if (!PlayerPrefs.HasKey ("sen_value")) {
			PlayerPrefs.SetFloat ("sen_value", 0.5f);
		}
		if (!PlayerPrefs.HasKey ("Playing_first_time")) {
			PlayerPrefs.SetInt ("Playing_first_time", 1);
		}
		if (!PlayerPrefs.HasKey ("total_coins")) {
			PlayerPrefs.SetInt ("total_coins", 10);
		}
		
		
		if (!PlayerPrefs.HasKey ("air_strike_count")) {
			PlayerPrefs.SetInt ("air_strike_count", 1);
		}
		
		if (!PlayerPrefs.HasKey ("medic_pack_count")) {
			PlayerPrefs.SetInt ("medic_pack_count", 2);
		}
		
		if (!PlayerPrefs.HasKey ("grenade_count")) {
			PlayerPrefs.SetInt ("grenade_count", 2);
		}
		
		if (!PlayerPrefs.HasKey ("tut")) {
			PlayerPrefs.SetInt ("tut", 0);
		}

		if (!PlayerPrefs.HasKey ("rate_us_pressed")) {
			PlayerPrefs.SetInt ("rate_us_pressed", 0);
		}

		// The volume defaults go both to prefs and to GameManager1, so the two agree on first
		// launch.
		if (!PlayerPrefs.HasKey ("music_value")) {
						PlayerPrefs.SetFloat ("music_value", 0.5f);
				GameManager1.music_volume = 0.5f ;
				}
				
				if (!PlayerPrefs.HasKey ("sound_value")) {
					PlayerPrefs.SetFloat ("sound_value", 0.5f);
				GameManager1.sound_volume = 0.5f ;
				}
				
				show_values[] value_displays = FindObjectsOfType (typeof(show_values)) as show_values[];
				foreach (show_values value_display in value_displays) {
					value_display.show();
				}
	}

} // class end
