/*
 * Tests the main menu end to end. Each test seeds PlayerPrefs through play.start, types commands
 * with play.run, and checks stored prefs, which objects are active, static fields on GameManager1,
 * GameManager and main_menu_1, and lines in Host.log. Static fields outlive a start, so a test
 * that sets one either relies on it for the next start or sets it back itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class menu_tests
{
	[Fact]
	public void first_start_seeds_the_defaults_and_a_later_start_keeps_what_is_stored ()
	{
		play.start ();
		play.run ("wait 0.1");
		// A fresh install gets 10 coins, one air strike, two medic packs, two grenades and both
		// volumes at 0.5.
		Assert.Equal (new[] { 10, 1, 2, 2 }, new[] { PlayerPrefs.GetInt ("total_coins"), PlayerPrefs.GetInt ("air_strike_count"), PlayerPrefs.GetInt ("medic_pack_count"), PlayerPrefs.GetInt ("grenade_count") });
		Assert.Equal (new[] { 0.5f, 0.5f }, new[] { PlayerPrefs.GetFloat ("music_value"), PlayerPrefs.GetFloat ("sound_value") });
		Assert.Equal ("10", scenes.find ("total_coins_text").GetComponent<Text> ().text);
		Assert.True (play.shown ("consent_dialog"));
		Assert.True (play.shown ("survival_mode_lock"));
		Assert.False (play.shown ("survival_mode"));

		PlayerPrefs.SetInt ("total_coins", 25);
		PlayerPrefs.SetFloat ("music_value", 0.2f);
		PlayerPrefs.SetFloat ("sound_value", 0.7f);
		// restart keeps PlayerPrefs, unlike start, so the stored values are read back into the
		// coin text and the GameManager1 volumes.
		play.restart ();
		Assert.Equal (25, PlayerPrefs.GetInt ("total_coins"));
		Assert.Equal ("25", scenes.find ("total_coins_text").GetComponent<Text> ().text);
		Assert.Equal (new[] { 0.2f, 0.7f }, new[] { GameManager1.music_volume, GameManager1.sound_volume });
	}

	[Fact]
	public void consent_once_given_stays_hidden ()
	{
		play.start ();
		play.run ("main_menu yes_consent");
		Assert.False (play.shown ("consent_dialog"));
		play.restart ();
		Assert.False (play.shown ("consent_dialog"));
	}

	[Fact]
	public void survival_opens_from_six_levels ()
	{
		// Five unlocked levels keep survival locked; six open it.
		play.start (("levels_unlocked", 5));
		Assert.True (play.shown ("survival_mode_lock"));
		play.start (("levels_unlocked", 6));
		Assert.True (play.shown ("survival_mode"));
		Assert.False (play.shown ("survival_mode_lock"));
	}

	[Fact]
	public void forced_tutorial_moves_on_with_play_and_closes_with_a_level ()
	{
		// A value of 1 shows the first tutorial step. The level button then moves both tutorial
		// prefs to 2 and hides the tutorial once.
		play.start (("my_custom_level_fail_tut_purchase", 1));
		Assert.True (play.shown ("forced_tut_failed_step_1"));
		play.run ("main_menu play_btn_presssed");
		Assert.True (play.shown ("forced_tut_failed_step_2"));
		Assert.False (play.shown ("forced_tut_failed_step_1"));
		play.run ("main_menu level_btn_pressed");
		Assert.Equal (2, PlayerPrefs.GetInt ("my_custom_level_fail_tut_purchase"));
		Assert.Equal (2, PlayerPrefs.GetInt ("level_fail_first_time_tut"));
		Assert.Equal (1, play.count ("hidden forced_tut_failed"));
	}

	[Fact]
	public void health_tutorial_waits_for_the_first_to_be_done ()
	{
		// The health tutorial appears only once the first tutorial pref reads 2.
		play.start (("my_custom_level_fail_tut_health_purchase", 1), ("my_custom_level_fail_tut_purchase", 1));
		Assert.False (play.shown ("forced_tut_failed_health"));
		play.start (("my_custom_level_fail_tut_health_purchase", 1), ("my_custom_level_fail_tut_purchase", 2));
		Assert.True (play.shown ("forced_tut_failed_health_step_1"));
	}

	[Fact]
	public void returning_players_land_on_level_selection ()
	{
		// Starting clears the weapon selection flag and goes straight to level selection with no
		// ad panel.
		GameManager1.make_weapon_selection = true;
		play.start ();
		Assert.False (GameManager1.make_weapon_selection);
		Assert.True (play.shown ("level_selection_panel"));
		Assert.False (play.shown ("adv_panel"));
		GameManager1.make_character_selection = true;
		// With the tutorial pending, level selection stays closed even though the character flag
		// is set.
		play.start (("my_custom_level_fail_tut_purchase", 1));
		Assert.False (play.shown ("level_selection_panel"));
		play.start ();
		// The flag is cleared after the start so it cannot carry into later tests. The assertion
		// below still reflects a start made with the flag set.
		GameManager1.make_character_selection = false;
		Assert.True (play.shown ("level_selection_panel"));
		Assert.False (play.shown ("main_menu_panel"));
	}

	[Fact]
	public void native_banner_is_hidden_in_pakistan_unless_the_country_is_ignored ()
	{
		play.start ();
		// The country is stored after start, yet the banner is hidden once 0.2 seconds pass.
		// restart keeps the stored country, so only ignore_country changes the result.
		PlayerPrefs.SetString ("which_country", "Pakistan");
		play.run ("wait 0.2");
		Assert.False (play.shown ("native_banner"));
		play.restart ();
		main_menu_1.ignore_country = true;
		play.run ("wait 0.2");
		Assert.True (play.shown ("native_banner"));
	}

	[Fact]
	public void banner_is_asked_for_at_start_and_a_second_later ()
	{
		play.start ();
		// There is one banner request at start and a second one after just over a second.
		Assert.Equal (1, play.count ("banner shown"));
		play.run ("wait 1.1");
		Assert.Equal (2, play.count ("banner shown"));
	}

	[Fact]
	public void panels_open_and_go_back ()
	{
		play.start ();
		play.run ("main_menu play_btn_presssed");
		Assert.True (play.shown ("level_selection_panel"));
		Assert.False (play.shown ("character_1"));
		play.run ("main_menu back_of_level_selection_pressed", "main_menu setting_btn_pressed");
		Assert.True (play.shown ("setting_menu_panel"));
		play.run ("main_menu back_of_setting_pressed", "main_menu nec_open");
		Assert.False (play.shown ("main_menu_panel"));
		play.run ("nec_panel back_pressed");
		Assert.True (play.shown ("main_menu_panel"));
		Assert.False (play.shown ("nec_panel"));
		// These six button commands produce exactly four click sounds, all at the seeded 0.5
		// volume.
		Assert.Equal (4, play.count ("sound click plays at 0.5"));
	}

	[Fact]
	public void level_starts_the_highest_unlocked_and_survival_level_zero ()
	{
		play.start (("levels_unlocked", 3));
		play.run ("main_menu level_btn_pressed");
		// With three levels unlocked, the level button starts level 3. Survival starts level 0,
		// and both load scene 1.
		Assert.Equal (3, GameManager.level_no);
		Assert.Contains ("shown loading_panel", Host.log);
		Assert.Contains ("scene 1 loaded", Host.log);
		play.start ();
		play.run ("main_menu level_btn_survival");
		Assert.Equal (0, GameManager.level_no);
		Assert.Contains ("scene 1 loaded", Host.log);
	}

	[Fact]
	public void music_and_sound_buttons_mute_then_unmute ()
	{
		play.start ();
		play.run ("main_menu music_clicked music_btn", "main_menu sound_clicked sound_btn");
		// From 0.5, the first click of each button mutes to 0 and the second sets 1, not the
		// earlier 0.5.
		Assert.Equal (new[] { 0f, 0f }, new[] { PlayerPrefs.GetFloat ("music_value"), PlayerPrefs.GetFloat ("sound_value") });
		Assert.Contains ("sound_btn shows sprite sound_btn_off", Host.log);
		play.run ("main_menu music_clicked music_btn", "main_menu sound_clicked sound_btn");
		Assert.Equal (new[] { 1f, 1f }, new[] { GameManager1.music_volume, PlayerPrefs.GetFloat ("sound_value") });
		Assert.Equal ("music_btn_on", scenes.find ("music_btn").GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void sliders_store_a_clamped_volume_and_show_it_again ()
	{
		play.start ();
		play.run ("main_menu setting_btn_pressed", "slide music_slider 1.3", "slide sound_slider -0.2");
		// 1.3 clamps to 1 and -0.2 to 0. Muting music afterwards also moves the slider back to 0.
		Assert.Equal (new[] { 1f, 0f }, new[] { PlayerPrefs.GetFloat ("music_value"), PlayerPrefs.GetFloat ("sound_value") });
		play.run ("main_menu back_of_setting_pressed", "main_menu music_clicked music_btn", "main_menu setting_btn_pressed");
		Assert.Equal (0f, scenes.find ("music_slider").GetComponent<Slider> ().value);
	}

	[Fact]
	public void share_privacy_rate_and_more_games_open_their_links ()
	{
		play.start ();
		play.run ("main_menu share_game", "main_menu privacy", "main_menu rate_us_btn_pressed", "main_menu more_game_pressed", "main_menu open_more_games");
		// Share and rate both open the details page, and more_game_pressed and open_more_games
		// both open the developer page. Pressing rate also stores rate_us_pressed as 1.
		Assert.Equal (2, play.count ("open https://play.google.com/store/apps/details?id=com.example.shooter"));
		Assert.Contains ("open https://studio.example/privacy-policy/", Host.log);
		Assert.Equal (2, play.count ("open https://play.google.com/store/apps/developer?id=Example+Studio"));
		Assert.Equal (1, PlayerPrefs.GetInt ("rate_us_pressed"));
	}

	[Fact]
	public void remove_ads_is_not_purchased ()
	{
		play.start ();
		play.run ("main_menu remove_adds");
		Assert.Contains ("store: remove ads not purchased", Host.log);
	}

	[Fact]
	public void exit_asks_for_a_rating_before_quitting ()
	{
		play.start (("levels_unlocked", 3));
		// With three levels unlocked and no earlier rating, exit_rate shows the rating panel. With
		// two levels, or after rating, it quits.
		play.run ("main_menu exit", "main_menu exit_rate");
		Assert.True (play.shown ("rate_us_panel"));
		Assert.False (Host.quit);
		play.start (("levels_unlocked", 2));
		play.run ("main_menu exit_rate");
		Assert.True (Host.quit);
		play.start (("levels_unlocked", 3), ("rate_us_pressed", 1));
		play.run ("main_menu exit_rate");
		Assert.True (Host.quit);
	}

	[Fact]
	public void yes_or_no_rates_quits_or_does_nothing ()
	{
		play.start ();
		// Choice 2 asks whether to rate and 1 opens the rating panel. Choice 0 quits without
		// storing a rating, as quit does, giving two quit lines.
		play.run ("main_menu yes_or_no 2");
		Assert.True (play.shown ("want_to_rate"));
		play.run ("main_menu yes_or_no 1");
		Assert.True (play.shown ("rate_us_panel"));
		Assert.False (play.shown ("want_to_rate"));
		play.run ("main_menu yes_or_no 0", "main_menu quit");
		Assert.Equal (0, PlayerPrefs.GetInt ("yes_no_rate_us"));
		Assert.Equal (2, play.count ("quit"));
	}
}
