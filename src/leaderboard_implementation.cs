using System;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

public class leaderboard_implementation : MonoBehaviour {
	/// <summary>
	/// Static, so Play Games is activated only once even when this component appears in several
	/// scenes or instances.
	/// </summary>
	public static bool once_called = false;

	static bool is_login = false;
	static bool test_flag;
	public string[] achievments;
	public string leaderboard_id;
	
	void Awake ()
	{
		if(!once_called)
		{
			once_called = true;
			// Makes Play Games the platform behind the Social calls below.
			PlayGamesPlatform.Activate();
		}
	}

	
	void Start () {
		// Static flag shared by every instance, so later instances skip login after one succeeds.
		if(!is_login)
		login_user();
	}
	
	public void login_user()
	{
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				is_login = true;
			}
			else
			{
				// A failed login leaves the flag false, so the next Start tries again.
				is_login = false;
			}
		});
	}
	
	
	public void submit_scores(int score)
	{
		Social.ReportScore(score, leaderboard_id, (bool success) => {});
	}
	
	public void show_leads()
	{
		Social.ShowLeaderboardUI();
	}
	
	public void show_ach()
	{
		Social.ShowAchievementsUI();
	}
	
	public void unlock_ach(int no)
	{
		
		// Progress 100 marks achievement index no fully unlocked.
		Social.ReportProgress(achievments[no], 100.0f, (bool success) => {

			if(success)
			{
				// Stores 2 under a per-index key such as ach_unlocked_3.
				PlayerPrefs.SetInt ("ach_unlocked_"+no, 2);
				Social.ShowAchievementsUI();
			}
			});
			
	}

	static Action<bool> hl;
	
}
