// The start: plays two games as a player would, doing the engine's part, and prints what the
// screens show.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Clears every object, the time and the game's static fields but keeps PlayerPrefs, so this second
// run starts with the coins and unlocked levels the first one saved.
Play(1);
Console.WriteLine("-- the game starts again; saved coins and levels stay --");
Play(2);

static void Play(int level)
{
    Engine.Reset();
    var menu = new Scene.Menu();
    // One frame runs the Start of every new component before any button is pressed.
    Engine.Frame(0.05f);
    menu.screens.setScreen(1);
    Show("Missions: coins " + menu.missions.coins.text);
    menu.missions.MissionClicked(1);
    menu.missions.MissionModeClicked(0);
    Engine.Frame(0.05f);
    menu.levels.LevelClicked(3);
    Show("Level 3 clicked: still locked, reward panel shown " + menu.levels.RewardPanel.activeSelf);
    menu.levels.LevelClicked(level);
    Show($"Level {level} chosen: reward {menu.levels.RewardText.text}");
    menu.levels.startClicked();
    // Frames run until the rival search shows its play button; RunUntil throws after 2000 frames
    // without it.
    Scene.RunUntil(() => menu.rival.ref_play.activeSelf);
    Show($"Rival found: {menu.rival.ref_enemyName.text}, fee {menu.rival.ref_entryFeesEnemy.text}, prize {menu.rival.ref_winingPrice.text}, coins {menu.rival.totalCoins.text}");
    menu.rival.playClicked();
    Show($"Play: fee paid, coins now {PlayerPrefs.GetInt("TotalCoins")}, scene {SceneManager.loaded}");

    // The race scene is laid out by hand after the menu's objects were unloaded; menu.game
    // outlives that unload as a kept object, so the results line can still read its unlocked
    // levels.
    var race = new Scene.Race();
    Engine.Frame(0.05f);
    race.gui.Start_Race();
    // With Vertical at 1, speed grows by 10 per second, which is 0.5 per 0.05 s frame, and reaches
    // its top of 40 after 80 frames.
    Input.axes["Vertical"] = 1;
    int frame = 0;
    Scene.RunUntil(() =>
    {
        // Every 40th frame, that is every 2 s of game time, prints progress.
        if (frame++ % 40 == 0)
            Show($"Distance {race.distance.Print_Distance.text} ({(race.distance.Print_Distance.color == Color.red ? "behind" : "ahead")}), speed {race.player.player_speed}");
        return race.won.Game_Won_Panel.activeSelf;
    });
    var w = race.won;
    Show(race.distance.Distance_Ticker_Label.text);
    Show($"Results: prize {w.Show_Winning_Price.text}, distance {w.Total_Distance.text} ({w.Reward_Total_Distance.text}), " +
        $"close calls {w.Close_Calls_Distance.text} ({w.Reward_Close_Calls.text}), high speed {w.High_Speed_Distance.text} ({w.Reward_High_Speed.text}), " +
        $"opposite lane {w.Opposite_Lane_Distance.text} ({w.Reward_Opposite_lane.text}), total {w.Reward_Show_Total.text}");
    Show($"TotalCoins {w.ref_finalPts.text} (saved {PlayerPrefs.GetInt("TotalCoins")}); levels unlocked {menu.game.getUnlockedLevels()}");
}

// Prints a line, then what the game logged since the last one.
static void Show(string line)
{
    Console.WriteLine(line);
    Debug.logs.ForEach(log => Console.WriteLine("    log: " + log));
    Debug.logs.Clear();
}
