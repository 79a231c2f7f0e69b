/*
 * Xunit tests of the menu screens on a freshly built menu scene. The constructor resets the
 * engine, wipes PlayerPrefs and sets 250 coins before building the menu, so every test starts
 * alike. Tests show screens with setScreen, run frames where a Start is needed, and check labels,
 * active objects, PlayerPrefs and Debug.logs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    readonly Scene.Menu menu;

    public MenuTests()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TotalCoins", 250);
        menu = new Scene.Menu();
    }

    /// <summary>
    /// Each stagesArray entry is a level's lock; its parent is the level button, whose child 0 is
    /// the marker.
    /// </summary>
    GameObject Marker(int level) => menu.levels.stagesArray[level - 1].transform.parent.GetChild(0).gameObject;

    // Mission 1's levels screen, after the frame that starts it.
    LevelSelectionUI OpenLevels()
    {
        menu.game.SelectedMission = 1;
        menu.screens.setScreen(2);
        // setScreen wakes the newly shown screen, and this frame runs its Start.
        Engine.Frame(0.05f);
        return menu.levels;
    }

    [Fact]
    public void Missions_screen_shows_coins_and_locks_and_opens_an_unlocked_mission()
    {
        menu.game.setUnlockedMissions(2);
        menu.screens.setScreen(1);
        var missions = menu.missions;
        Assert.Equal("250", missions.coins.text);
        // With two missions unlocked, only mission 3's lock shows.
        Assert.Equal(new[] { false, false, true }, missions.missions.Select(m => m.activeSelf));
        missions.MissionClicked(3);
        Assert.False(missions.ref_ModeSelection.activeSelf);
        missions.MissionClicked(2);
        Assert.True(menu.game.SelectedMission == 2 && missions.ref_ModeSelection.activeSelf);
        missions.MissionModeClicked(1);
        Assert.Equal(mode.Time_Trail, menu.game.gameMode);
        Assert.Equal(2, System.Array.FindIndex(menu.screens.screens, s => s.activeSelf));
        missions.MissionBtnsClicked("Back");
        Assert.True(menu.screens.screens[0].activeSelf);
        missions.OpenStore();
        Assert.True(menu.screens.screens[6].activeSelf && menu.screens.cashPanel.activeSelf);
        Assert.Contains("Cash panel opened from Mission", Debug.logs);
    }

    [Fact]
    public void Levels_screen_refuses_a_locked_level_and_marks_the_chosen_one()
    {
        menu.game.setUnlockedLevels(2);
        var levels = OpenLevels();
        Assert.Equal(new[] { false, false, true }, levels.stagesArray.Take(3).Select(s => s.activeSelf));
        levels.LevelClicked(3);
        // A refused level leaves SelectedLevel at 0, meaning none is picked.
        Assert.Equal(0, menu.game.SelectedLevel);
        Assert.False(levels.RewardPanel.activeSelf);
        levels.LevelClicked(2);
        Assert.Equal(2, menu.game.SelectedLevel);
        Assert.True(Marker(2).activeSelf && levels.RewardPanel.activeSelf);
        // Level 2's reward is 2 * 200.
        Assert.Equal("400", levels.RewardText.text);
        levels.BackClicked();
        Assert.True(menu.screens.screens[1].activeSelf);
        Assert.False(Marker(2).activeSelf || levels.RewardPanel.activeSelf);
        levels.startClicked();
        Assert.True(menu.screens.screens[8].activeSelf);
        levels.OpenStore();
        Assert.Contains("Cash panel opened from Level", Debug.logs);
    }

    [Fact]
    public void Levels_of_a_mission_below_the_unlocked_ones_are_all_open()
    {
        menu.game.setUnlockedMissions(2);
        // Mission 1 lies below the unlocked mission 2, so no level lock shows.
        Assert.DoesNotContain(OpenLevels().stagesArray, s => s.activeSelf);
    }

    [Fact]
    public void Rival_search_shows_fee_and_prize_and_Play_pays_and_starts_the_race()
    {
        menu.game.SelectedLevel = 3;
        menu.screens.setScreen(8);
        var rival = menu.rival;
        Assert.Equal("250", rival.totalCoins.text);
        // Level 3's fee from entryLevelsCash is (3 - 1) * 100 = 200.
        Assert.Equal("200", rival.ref_entryFeesPlayer.text);
        Scene.RunUntil(() => rival.ref_play.activeSelf);
        string name = rival.ref_enemyName.text;
        // A further second must not change the name once the search is done.
        Engine.Frame(1);
        Assert.Equal(name, rival.ref_enemyName.text);
        Assert.Contains(name, rival.Names.Skip(10));
        Assert.Equal("200", rival.ref_entryFeesEnemy.text);
        Assert.Equal("400", rival.ref_winingPrice.text);
        rival.disableMe();
        Assert.True(menu.screens.screens[2].activeSelf);
        Assert.False(rival.gameObject.activeSelf);

        // 150 coins fall short of the 200 fee, so nothing loads.
        PlayerPrefs.SetInt("TotalCoins", 150);
        rival.playClicked();
        Assert.Null(SceneManager.loaded);
        Assert.Contains("Not enough coins to play", Debug.logs);
        PlayerPrefs.SetInt("TotalCoins", 250);
        rival.playClicked();
        // 250 - 200 = 50, and the fee is kept as Game_Cash.
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(200, menu.game.Game_Cash);
        Assert.Equal("GamePlay", SceneManager.loaded);
        // LoadScene destroyed every object not kept, so the rival compares equal to null, while
        // the GameController, kept since its Awake, lives on.
        Assert.True(rival == null && menu.game != null);
    }

    [Fact]
    public void Sound_and_music_settings_are_stored_and_a_muted_sound_plays_no_click()
    {
        // 1 turns music and sound off; 0 turns sound back on.
        Constantss.setMusic(1);
        Constantss.setSound(1);
        Assert.False(Constantss.isMusicOn() || Constantss.isSoundOn());
        menu.game.soundController.PlayButtonClick();
        Assert.DoesNotContain("AudioSource plays click", Debug.logs);
        Constantss.setSound(0);
        menu.game.soundController.PlayButtonClick();
        Assert.Contains("AudioSource plays click", Debug.logs);
    }

    [Fact]
    public void Play_Games_signs_in_at_start_and_keeps_what_is_unlocked_while_signed_in()
    {
        var playGames = menu.playGames;
        // Before the first frame the user is not signed in, so nothing is stored.
        playGames.unlock_ach(0);
        Assert.Equal(0, PlayerPrefs.GetInt("ach_unlocked_0"));
        // The first frame runs the Start of leaderboard_implementation, after which the user is
        // signed in.
        Engine.Frame(0.05f);
        Assert.True(Social.localUser.authenticated);
        playGames.unlock_ach(1);
        Assert.Equal(2, PlayerPrefs.GetInt("ach_unlocked_1"));
        Assert.Contains("Achievements shown", Debug.logs);
        playGames.submit_scores(581);
        // Achievement 1 is reported at progress 100, and the score goes to the board set in
        // Scene.Menu.
        Assert.Equal(new[] { "first_win 100", "distance_board 581" }, Social.reported);
        Debug.logs.Clear();
        playGames.show_leads();
        playGames.show_ach();
        Assert.Equal(new[] { "Leaderboard shown", "Achievements shown" }, Debug.logs);
    }
}
