/*
 * Drives a bike-race scene through xUnit facts. Each test builds a fresh scene, feeds it Input
 * axes, steps Engine.Frame by a set number of seconds, then checks panels, labels, speeds and the
 * coins saved in PlayerPrefs. Scene.Race exposes the scene's parts: player, rival, distance
 * display, gui, won and game-over panels, and manager. GameController holds the selected mission
 * and level, cash and unlock counts. The order is Begin, then Start_Race, then frames; until
 * Start_Race the scene stays frozen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests
{
    readonly GameController game;
    readonly Scene.Race race;

    /// <summary>
    /// xUnit makes a new instance per fact, so this reset runs before every test. Clearing
    /// PlayerPrefs lets coin totals start from zero unless a test presets them.
    /// </summary>
    public RaceTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        game = Scene.Controller();
        game.SelectedMission = 1;
        race = new Scene.Race();
    }

    // The scene's first frame at the given level: Enemy_Manager freezes it.
    void Begin(int level)
    {
        game.SelectedLevel = level;
        Engine.Frame(0.05f);
    }

    [Fact]
    public void Race_is_won_by_pulling_ahead_and_the_results_show_4_s_later()
    {
        game.Game_Cash = 100;
        PlayerPrefs.SetInt("TotalCoins", 1000);
        Begin(1);
        // Read before the throttle frame, so the later check proves the text did not move while
        // frozen.
        string behind = race.distance.Print_Distance.text;
        Input.axes["Vertical"] = 1;
        Engine.Frame(1);
        Assert.Equal(0, race.player.player_speed);
        Assert.Equal((behind, Color.red), (race.distance.Print_Distance.text, race.distance.Print_Distance.color));
        race.gui.Start_Race();
        Scene.RunUntil(() => race.distance.Distance_Ticker.activeSelf);
        Assert.Equal(Color.green, race.distance.Print_Distance.color);
        Assert.Equal("You Have beat your Opponent 100.m", race.distance.Distance_Ticker_Label.text);
        Assert.Equal("Win", race.player.GetComponent<Animation>().playing);
        Assert.Equal(44, race.rival.Enim_Racing_Speed);
        // The rival stops, so the lead stays: the results still come once, and pay once.
        race.rival.Top_Speed = 0;
        // These frames bracket the 4 s delay: at 3.9 s after the ticker appears the panel is still
        // hidden, and at 4.1 s it shows.
        Engine.Frame(0.05f);
        Engine.Frame(3.85f);
        Assert.False(race.won.Game_Won_Panel.activeSelf);
        Engine.Frame(0.2f);
        Assert.True(race.won.Game_Won_Panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The preset 1000 grows by 200, twice the Game_Cash of 100, plus final_cash. The frames
        // after the win must not add a second payment.
        Assert.Equal(1000 + 200 + race.gui.final_cash, PlayerPrefs.GetInt("TotalCoins"));
        // Winning level 1 unlocks level 2.
        Assert.Equal(2, game.getUnlockedLevels());
    }

    [Fact]
    public void Race_is_lost_when_the_rival_pulls_away_and_the_player_stops_4_s_later()
    {
        Begin(1);
        race.gui.Start_Race();
        Scene.RunUntil(() => race.distance.Beaten_Player_With_Distance.activeSelf);
        Input.axes["Vertical"] = 0.5f;
        // As in the win test, 3.9 s and 4.1 s bracket the 4 s wait before the game-over panel.
        Engine.Frame(3.9f);
        Assert.False(race.gui.Game_Over_Panel.activeSelf);
        Engine.Frame(0.2f);
        Assert.True(race.gui.Game_Over_Panel.activeSelf);
        Engine.Frame(0.05f); // still behind after game over: the notice stays hidden
        Assert.False(race.distance.Beaten_Player_With_Distance.activeSelf);
        Assert.False(race.player.enabled);
        Assert.Equal(0, race.player.player_speed);
    }

    [Fact]
    public void Above_level_5_the_lead_bike_counts_and_the_race_is_won_once_every_rival_is_gone()
    {
        game.Game_Cash = 100;
        Begin(12);
        // At level 12, bikes 2 and 3 are active and bike 4 is not.
        Assert.Equal(new[] { true, true, false }, new[] { race.handling.Bike_2, race.handling.Bike_3, race.handling.Bike_4 }.Select(b => b.activeSelf));
        Engine.Frame(0.05f);
        // 70 is the largest of the positions 50, 60 and 70 read at level 12, so the display
        // follows the lead bike.
        Assert.Equal("70", race.distance.Print_Distance.text);
        // Removing every object tagged Enemy leaves no rival, which the ticker reports as every
        // opponent gone.
        foreach (var bike in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(bike);
        race.gui.Start_Race();
        Scene.RunUntil(() => race.distance.Distance_Ticker.activeSelf);
        Assert.Equal("You Have Killed all your Opponents", race.distance.Distance_Ticker_Label.text);
        Engine.Frame(0.05f); // a frame later, still no rival: the win pays once
        Engine.Frame(4);
        Assert.True(race.won.Game_Won_Panel.activeSelf);
        // No coins were preset, so the total is 200 (twice the cash of 100) plus final_cash.
        Assert.Equal(200 + race.gui.final_cash, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void On_levels_4_and_5_a_rival_out_of_reach_shows_Chase_the_Biker()
    {
        // The rival is placed at z 80 before Begin, so level 4 starts with it out of reach.
        race.rival.transform.position = new Vector3(0, 0, 80);
        Begin(4);
        Assert.Equal("Chase the Biker ", race.distance.Print_Distance.text);
        race.player.transform.position = new Vector3(2, 0, 30);
        Engine.Frame(0.05f);
        // Once the player is at z 30, the text is the rival's z minus 30, truncated to an int.
        Assert.Equal("" + (int)(race.rival.transform.position.z - 30), race.distance.Print_Distance.text);
        Assert.True(race.rival.Now_Calculate_Distance);
    }

    [Fact]
    public void Results_count_the_players_own_moves_and_pay_twice_the_fee_plus_the_race_cash()
    {
        game.Game_Cash = 500;
        PlayerPrefs.SetInt("TotalCoins", 2000);
        race.player.transform.position = new Vector3(2, 0, 45);
        Begin(1);
        race.player.player_speed = 40;
        Input.axes["Vertical"] = 1;
        Input.axes["Horizontal"] = -1;
        race.gui.Start_Race();
        // Twenty frames of 0.05 s make one second, which at player_speed 40 gives the expected
        // distance of 40.
        for (int i = 0; i < 20; i++) Engine.Frame(0.05f);
        race.won.Show();
        var gui = race.gui;
        Assert.Equal((40, 40, 1), (gui.distance_travelled, gui.hs_dis_travelled, gui.close_overtakes));
        Assert.Equal(24, gui.op_dir_dis);
        // With op_dir_dis at 24, the last entry is 72, so final_cash is 40 + 50 + 80 + 72 = 242.
        Assert.Equal(new[] { 40, 50, 80, gui.op_dir_dis * 3 }, gui.cashier);
        Assert.Equal(gui.cashier.Sum(), gui.final_cash);
        // "$1000" is twice the 500 fee, and 3000 is that plus the preset 2000.
        Assert.Equal(("$1000", "40", "1", "$ 80"), (race.won.Show_Winning_Price.text, race.won.Total_Distance.text, race.won.Close_Calls_Distance.text, race.won.Reward_High_Speed.text));
        Assert.Equal("" + (3000 + gui.final_cash), race.won.ref_finalPts.text);
        Assert.Equal(3000 + gui.final_cash, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(gui.gameObject.activeSelf);
    }

    [Fact]
    public void Winning_the_newest_level_unlocks_the_next_the_last_one_the_next_mission_and_an_older_one_nothing()
    {
        var levelUp = race.won.Unlock_Level.GetComponent<Level_Up>();
        // Level 19 is the newest unlocked, so winning it opens level 20 in mission 1.
        game.setUnlockedLevels(19);
        game.SelectedLevel = 19;
        levelUp.Unlock_The_Level();
        Assert.Equal((1, 20), (game.getUnlockedMissions(), game.getUnlockedLevels()));
        game.SelectedLevel = 20;
        levelUp.Unlock_The_Level();
        Assert.Equal((2, 1), (game.getUnlockedMissions(), game.getUnlockedLevels()));
        // Now the newest unlocked level is 1, so winning level 20 again changes nothing.
        levelUp.Unlock_The_Level();
        Assert.Equal((2, 1), (game.getUnlockedMissions(), game.getUnlockedLevels()));
    }

    [Fact]
    public void Rivals_spawn_150_or_200_ahead_at_most_once_per_3_s_and_never_while_frozen()
    {
        Begin(1);
        var at = new Vector3(0, 0, 100);
        // Five frozen seconds: New_Enemy adds nothing beside the existing rival.
        Engine.Frame(5);
        race.manager.New_Enemy(at);
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        race.gui.Start_Race();
        Engine.Frame(3.1f);
        // Both calls come in the same frame 3.1 s after start, and only one adds a bike.
        race.manager.New_Enemy(at);
        race.manager.Send_New_Enemy(at);
        var first = GameObject.FindGameObjectsWithTag("Enemy").Last().transform.position;
        Engine.Frame(3.1f);
        race.manager.Send_New_Enemy(at);
        var enemies = GameObject.FindGameObjectsWithTag("Enemy");
        var second = enemies.Last().transform.position;
        Assert.Equal(3, enemies.Length);
        // Spawn points are 150 and 200 ahead of z 100.
        Assert.Equal((250, 300), (first.z, second.z));
        Assert.InRange(second.x, 0, 19);
        Assert.True(enemies.Last().GetComponent<Enemy_Bike_AI>().Not_To_Use);
    }

    [Fact]
    public void Front_trigger_speeds_up_its_bike_for_the_player_only()
    {
        var front = race.rival.transform.GetChild(0).gameObject;
        // A collider that is not the player's leaves the speed at 20. The player's collider then
        // raises it to 25.
        front.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<BoxCollider>());
        Assert.Equal(20, race.rival.Enim_Racing_Speed);
        front.SendMessage("OnTriggerEnter", race.player.GetComponent<Collider>());
        Assert.Equal(25, race.rival.Enim_Racing_Speed);
    }

    [Fact]
    public void Rocket_death_shows_its_notice()
    {
        race.gameOver.Die_With_Rocket();
        Assert.True(race.gameOver.Rocket_Die_Ticker.activeSelf);
    }

    [Fact]
    public void Rival_positions_are_read_at_start()
    {
        Begin(12);
        Assert.Equal(new float[] { 50, 60, 70, 0 }, race.positions.Positions);
    }

    [Fact]
    public void Level_clear_shows_its_panel()
    {
        race.won.LevelClear();
        Assert.True(race.won.levelClearPanel.activeSelf);
    }
}
