/*
 * Builds the menu scene and the battle scene in code: start installs a build callback on Host and
 * loads scene 0, and any later load of 1 builds the battle instead. Objects are made while Host is
 * loading, so Awake and OnEnable run only after the whole scene is built, with every field set
 * after AddComponent already in place. The names, tags and active flags given here are what the
 * game scripts and tests look up later.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

// The two scenes, built and wired as their scene files would be: the menu ("0") and the battle ("1").
public static class scenes
{
	static links.game_for store;

	public static void start (links.game_for build_store, RuntimePlatform device)
	{
		// Kept so menu can hand it to the links component every time scene 0 is built.
		store = build_store;
		Application.platform = device;
		Host.reset ();
		// Must be set before Host.start, whose load calls it; any scene name other than 1 builds
		// the menu.
		Host.build = scene => { if (scene == "1") battle (); else menu (); };
		Host.start ("0");
		// One frame gives the newly built behaviours their Start calls.
		Host.frame ();
	}

	/// <summary>
	/// Linear search of Host.objects by name: the first match wins and null means none, so prefabs
	/// and destroyed objects are never found.
	/// </summary>
	public static GameObject find (string name) => Host.objects.Find (o => o.name == name);

	static GameObject make (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent?.transform;
		// An inactive object is skipped when the load wakes the scene, so its Awake waits until
		// something shows it.
		go.SetActive (active);
		return go;
	}

	static GameObject make_tagged (string name, string tag)
	{
		GameObject go = make (name);
		go.tag = tag;
		return go;
	}

	static void menu ()
	{
		GameObject camera = make_tagged ("main_camera", "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<interactive_sound> ().sound_clip = new AudioClip { name = "click" };
		make ("global").AddComponent<remote_more_games_global> ();
		make ("links").AddComponent<links> ().plate_form = store;
		make ("read_date").AddComponent<read_date> ().is_dev_release = true;
		make_tagged ("ads", "ads_obj").AddComponent<ads_manager> ();
		make ("share").AddComponent<Share> ();
		GameObject characters = make_tagged ("characters", "characters");
		characters.AddComponent<characer_selection_env> ().characters = new[] { make ("character_1", characters), make ("character_2", characters) };
		// Each counter gets its own Text object, named after its PlayerPrefs key plus _text, whose
		// show_values reads that key.
		foreach (string key in new[] { "total_coins", "air_strike_count", "medic_pack_count", "grenade_count" }) {
			GameObject display = make (key + "_text");
			display.AddComponent<Text> ();
			display.AddComponent<show_values> ().pref_key = key;
		}

		main_menu_1 main_menu = make ("main_menu").AddComponent<main_menu_1> ();
		main_menu.dialog = make ("consent_dialog", null, false);
		main_menu.native_banner = make ("native_banner");
		main_menu.main_menu_panel = make ("main_menu_panel");
		main_menu.anim = new[] { make ("menu_anim", main_menu.main_menu_panel) };
		main_menu.level_selection_panel = make ("level_selection_panel", null, false);
		main_menu.survival_mode = make ("survival_mode", main_menu.level_selection_panel);
		main_menu.survival_mode_lock = make ("survival_mode_lock", main_menu.level_selection_panel);
		main_menu.setting_menu_panel = settings ();
		main_menu.rate_us_panel = make ("rate_us_panel", null, false);
		main_menu.want_to_rate = make ("want_to_rate", main_menu.rate_us_panel);
		main_menu.banner_panel = make ("banner_panel", null, false);
		main_menu.adv_panel = make ("adv_panel", null, false);
		main_menu.loading_panel = make ("loading_panel", null, false);
		main_menu.loading_panel.AddComponent<loading_screen> ();
		main_menu.nec_panel = make ("nec_panel", null, false);
		main_menu.nec_panel.tag = "nec";
		main_menu.nec_panel.AddComponent<nec_screen> ();
		main_menu.forced_tut_failed = tutorial ("forced_tut_failed");
		main_menu.forced_tut_failed.tag = "forced_failed_tut";
		main_menu.forced_tut_failed_health = tutorial ("forced_tut_failed_health");
		main_menu.header_player_sprites = new Sprite[0];
		main_menu.settings_music_btn = main_menu.settings_sound_btn = new GameObject[0];
	}

	static GameObject settings ()
	{
		GameObject panel = make ("setting_menu_panel", null, false);
		GameObject music = make ("music_slider", panel);
		// Each slider object carries both the Slider and the script that reads it; the slide
		// command sets the value and then sends on_slider_change to that object.
		music.AddComponent<music_senstivity_value> ().sen_slider = music.AddComponent<Slider> ();
		GameObject sound = make ("sound_slider", panel);
		sound.AddComponent<sound_senstivity_value> ().sen_slider = sound.AddComponent<Slider> ();
		foreach (string name in new[] { "music_btn", "sound_btn" }) {
			GameObject button = make (name, panel);
			music_sound_btn swap = button.AddComponent<music_sound_btn> ();
			swap.on_sprite = new Sprite { name = name + "_on" };
			swap.off_sprite = new Sprite { name = name + "_off" };
			// is_sound picks which stored volume music_sound_btn.Awake checks; that Awake runs
			// only when the hidden settings panel is first shown.
			swap.is_sound = name == "sound_btn";
			// The Image starts on the on sprite, which sprite_swap compares against to choose the
			// next one.
			button.AddComponent<Image> ().sprite = swap.on_sprite;
		}
		return panel;
	}

	static GameObject tutorial (string name)
	{
		GameObject tut = make (name, null, false);
		// The tutorial and both of its steps start hidden; forced_tutorial shows the steps in
		// order.
		tut.AddComponent<forced_tutorial> ().steps = new[] { make (name + "_step_1", tut, false), make (name + "_step_2", tut, false) };
		return tut;
	}

	static void battle ()
	{
		GameManager manager = make_tagged ("player", "Player").AddComponent<GameManager> ();
		manager.soldiers_left = 5;
		manager.soldiers_left_text = make ("soldiers_left_text").AddComponent<Text> ();
		GameObject music = make_tagged ("ingame_music", "ingame_music");
		music.AddComponent<AudioSource> ();
		music.AddComponent<ingame_music> ().alarm_music = new AudioClip { name = "alarm_music" };
		GameObject sound = make_tagged ("sound", "interactive_sound");
		sound.AddComponent<AudioSource> ();
		sound.AddComponent<interactive_sound> ().sound_clip = new AudioClip { name = "enemy_hit" };

		// Only the first wave starts active, so its three soldiers are the only ones Wave_manager
		// counts at first.
		GameObject wave_1 = make ("wave_1"), wave_2 = make ("wave_2", null, false);
		make_tagged ("env", "env").AddComponent<Wave_manager> ().waves = new[] { wave_1, wave_2 };
		soldier ("soldier_1", wave_1).AddComponent<enemy_movement1> ();
		// Each cover point starts tagged cover_taken; release_position retags it free_cover.
		soldier ("soldier_2", wave_1).AddComponent<enemy_movement2> ().cover_point = make_tagged ("cover_1", "cover_taken");
		enemy_attacking_1 attacker = soldier ("soldier_3", wave_1).AddComponent<enemy_attacking_1> ();
		// Set before Start runs, so Start counts this soldier in
		// enemy_alarm_manager.enemy_alarmed.
		attacker.i_am_alarmed = true;
		attacker.cover_point = make_tagged ("cover_2", "cover_taken");
		soldier ("soldier_4", wave_2).AddComponent<enemy_movement_tower> ();
		GameObject para_soldier = soldier ("soldier_5", wave_2);
		para_soldier.AddComponent<enemy_movement_tower> ().is_para = true;
		para_soldier.AddComponent<Parachute> ().parachute = make ("parachute", para_soldier);
	}

	static GameObject soldier (string name, GameObject wave)
	{
		GameObject go = make (name, wave);
		// This tag is what Wave_manager counts to decide when a wave is cleared.
		go.tag = "soldier";
		go.AddComponent<Collider> ();
		go.AddComponent<Animator> ();
		go.AddComponent<NavMeshAgent> ();
		enemy_damage damage = go.AddComponent<enemy_damage> ();
		damage.blood_prefab = prefab ("blood");
		damage.explosion_prefeb = prefab ("explosion");
		damage.barrel_explosion = prefab ("barrel_explosion");
		return go;
	}

	static GameObject prefab (string name)
	{
		GameObject asset = new GameObject (name);
		// Taken out of Host.objects so the template is never found, woken, updated or removed by a
		// scene load; the clones Instantiate makes do join the list.
		Host.objects.Remove (asset);
		return asset;
	}
}
