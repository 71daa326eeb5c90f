/*
 * xUnit facts that start from the menu, enter the battle and drive its soldiers with the same text
 * commands as Program, then check animator flags, tags, counts of printed lines and static
 * counters. Static counters outlive a single fact, so facts read them first or reset them rather
 * than assume zero.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class battle_tests
{
	/// <summary>
	/// Seeds levels_unlocked with the given level, then sends level_btn_pressed to main_menu; every
	/// fact here expects the battle objects to exist afterwards.
	/// </summary>
	static void battle (int level)
	{
		play.start (("levels_unlocked", level));
		play.run ("main_menu level_btn_pressed");
	}

	/// <summary>
	/// Throws a NullReferenceException when no object has that name, since find then gives null.
	/// </summary>
	static T part<T> (string soldier) where T : class => scenes.find (soldier).GetComponent<T> ();

	[Fact]
	public void a_hit_bleeds_raises_the_alarm_once_and_plays_the_hit ()
	{
		battle (2);
		play.run ("soldier_2 damage_is 20", "soldier_3 damage_is 39");
		// A direct call, not a message: after 20 and then 19, soldier_2 must still live, and one
		// more point must kill it; three hits in all give three blood clones.
		part<HealthManager> ("soldier_2").TakeDamage (new Vector3 (), new Vector3 (), 19);
		Assert.Equal (3, play.count ("created blood(Clone)"));
		Assert.Equal (1, play.count ("music alarm_music plays at 0.5"));
		Assert.True (part<Animator> ("soldier_2").GetBool ("hit"));
		Assert.True (part<Animator> ("soldier_3").GetBool ("hit"));
		Assert.False (part<enemy_damage> ("soldier_2").is_dead);
		play.run ("soldier_2 damage_is 1");
		Assert.True (part<enemy_damage> ("soldier_2").is_dead);
	}

	[Fact]
	public void a_soldier_dies_once_and_its_body_goes ()
	{
		int alarmed = enemy_alarm_manager.enemy_alarmed;
		battle (1);
		// soldier_3 is built alarmed, so its Start adds one to the count.
		Assert.Equal (alarmed + 1, enemy_alarm_manager.enemy_alarmed);
		int killed = GameManager.soldier_killed;
		play.run ("soldier_2 damage_is 20", "soldier_3 damage_is 20", "soldier_3 damage_is 20");
		// Five less two kills is three, though soldier_3 was hit twice.
		Assert.Equal (3, part<GameManager> ("player").soldiers_left);
		Assert.Equal (killed + 2, GameManager.soldier_killed);
		Assert.Equal (alarmed, enemy_alarm_manager.enemy_alarmed);
		Assert.Null (part<Collider> ("soldier_3"));
		Assert.Equal ("free_cover", scenes.find ("cover_1").tag);
		Assert.Equal ("free_cover", scenes.find ("cover_2").tag);
		Assert.False (part<enemy_movement2> ("soldier_2").enabled);
		Assert.True (part<Animator> ("soldier_3").GetBool ("Dead2"));
		Assert.Equal ("dead_soldier", scenes.find ("soldier_3").tag);
		Assert.Equal (2, play.count ("sound enemy_hit plays at 0.5"));
		// The body must still be there after 2 seconds of frames and gone after 0.6 more.
		play.run ("wait 2");
		Assert.NotNull (scenes.find ("soldier_3"));
		play.run ("wait 0.6");
		Assert.Null (scenes.find ("soldier_3"));
	}

	[Fact]
	public void the_last_soldier_of_a_wave_brings_the_next_and_the_last_wave_ends_the_game ()
	{
		battle (1);
		// Reset because an earlier fact may have ended a game.
		game_data.is_game_end = false;
		play.run ("soldier_1 damage_is 20", "soldier_2 damage_is 20");
		Assert.False (play.shown ("wave_2"));
		play.run ("soldier_3 damage_is 20");
		Assert.True (play.shown ("wave_2"));
		play.run ("soldier_4 damage_is 20");
		Assert.False (game_data.is_game_end);
		play.run ("soldier_5 damage_is 20");
		Assert.True (game_data.is_game_end);
	}

	[Fact]
	public void barrel_building_and_air_strike_kill ()
	{
		battle (3);
		play.run ("soldier_1 die_with_barrel_explosion", "soldier_2 die_with_building", "soldier_3 die_with_air_strike");
		Assert.Equal (2, part<GameManager> ("player").soldiers_left);
		Assert.Equal (1, play.count ("created explosion(Clone)"));
	}

	[Fact]
	public void start_shooting_sets_each_kind_of_soldier_going ()
	{
		battle (1);
		play.run ("soldier_1 start_shooting", "soldier_2 start_shooting");
		Assert.True (part<Animator> ("soldier_1").GetBool ("fire"));
		Assert.True (part<Animator> ("soldier_1").GetBool ("scared_run"));
		Assert.False (part<NavMeshAgent> ("soldier_2").isStopped);
		// Killing all of wave 1 first shows wave_2, so soldier_4 and soldier_5 are active when
		// told to shoot.
		play.run ("soldier_1 damage_is 20", "soldier_2 damage_is 20", "soldier_3 damage_is 20", "soldier_4 start_shooting", "soldier_5 start_shooting");
		Assert.True (part<Animator> ("soldier_4").GetBool ("fire"));
		Assert.False (part<Animator> ("soldier_5").GetBool ("fire"));
	}

	[Fact]
	public void golden_shot_stops_the_agent ()
	{
		battle (1);
		play.run ("soldier_2 start_shooting", "soldier_2 golden_shot_stop_navmesh_agent", "soldier_3 golden_shot_stop_navmesh_agent");
		Assert.True (part<NavMeshAgent> ("soldier_2").isStopped);
		Assert.True (part<NavMeshAgent> ("soldier_3").isStopped);
	}

	[Fact]
	public void a_parachute_tips_over_when_its_soldier_dies ()
	{
		battle (1);
		play.run ("soldier_1 damage_is 20", "soldier_2 damage_is 20", "soldier_3 damage_is 20", "soldier_5 damage_is 20");
		// Rotate adds 90 to x per call, so exactly one tip from 0 gives 90.
		Assert.Equal (90, scenes.find ("parachute").transform.eulerAngles.x);
	}
}
