/*
 * Each frame, subtracts the tracked enemy's z from the player's z and shows the result. It also
 * decides the race once, guarded by Race_Decided. Falling too far behind leads to game over after
 * 4 s. Pulling far enough ahead leads to the win panel after 4 s. Above level 5, the leading
 * biker's position comes from Bikes_Position, which Check fills and LateUpdate sorts, and the race
 * is won once no Enemy-tagged objects remain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Find_Distance : MonoBehaviour {

	public GameObject Player;

	public GameObject Enemy;

	public GameObject Enemy_Manage;

	public GameObject Player_Die;

	public GameObject Game_Won;

	public GameObject Distance_Ticker;

	public float Distance_To_Beat_Enim;

	public float To_Beat_player;

	public UILabel Distance_Ticker_Label;

	public Text Print_Distance;

	private float Player_Axis;

	private float Enemy_Axis;

	private float Distance;

	//Multi Player 

	public int Level_Is;

	public int Died_Bikers;
	
	public GameObject[] All_Bikers;

	public float[] Bikes_Position;

	public bool Is_Empty;

	public GameObject Beaten_Player_With_Distance;

	// Set once the race is won or lost, so that its end starts only once.
	private bool Race_Decided;



	void Start () {
	
		All_Bikers = GameObject.FindGameObjectsWithTag( "Enemy" );
		
		Level_Is = Singleton<GameController>.Instance.SelectedLevel;

		// Sized once here. Check writes into this array by biker index, so more Enemy-tagged
		// objects found later would not fit.
		Bikes_Position = new float[All_Bikers.Length];

	}

	void Update () {

		Player_Axis = Player.transform.localPosition.z;

		if( Level_Is > 5 )          //change mode
			{

				// After LateUpdate's ascending sort, the last element is the largest recorded z,
				// the leading biker.
				Enemy_Axis = Bikes_Position[ Bikes_Position.Length -1];

			}else{
			
				// With no enemy set, the previous Enemy_Axis is kept.
				if( Enemy != null )
				{
					Enemy_Axis = Enemy.transform.localPosition.z;

					}

			}

		// Positive means the player is ahead. For example, a player at 120 and an enemy at 100
		// gives 20, shown in green.
		Distance = Player_Axis - Enemy_Axis;

		Show_Distance();

	
	}


	void LateUpdate()
	{
		if( Level_Is > 5 )
		{
			Check();

			System.Array.Sort( Bikes_Position );

		}
	}

	void Check()
	{ 

		All_Bikers = GameObject.FindGameObjectsWithTag("Enemy");

		for( int a = 0; a < All_Bikers.Length; a++ )
		{
			// Only bikers whose Not_To_Use is true record a position. Is_Empty ends up reflecting
			// only the last one checked.
			if( All_Bikers[a].GetComponent<Enemy_Bike_AI>().Not_To_Use)
			{

			if( All_Bikers[a] != null )
			{
				Bikes_Position[a] = All_Bikers[a].transform.position.z;

			}
			
			if(  All_Bikers[a] == null )
			{
				Is_Empty = true;

			}else{
				Is_Empty = false;
			}
			}


		}

		if( Level_Is > 5 && All_Bikers.Length <= 0 && !Race_Decided )
		{
			print ("all bikers are destroyed");

			Game_Won_Player_By_Killing();
		}


	}

	public void Get_GO( GameObject go )
	{
		Enemy = go;
	}
	
	public void _Game_Over()
	{
		Time.timeScale = 0.0f;

		// SendMessage requires a receiver for Change_Win on Player, or Unity logs an error.
		Player.SendMessage("Change_Win");

		Player_Die.GetComponent<InGameGUI>().Game_Over();
	}

	public void Game_Won_Player()
	{
		Race_Decided = true;
		
		Player.SendMessage("PlayWinAnimation");
		
		Distance_Ticker_Label.text = "You Have beat your Opponent "+ Distance_To_Beat_Enim+".m";
		
		Distance_Ticker.SetActive(true);

		StartCoroutine(Show_Game_Won(4.0f)); 
	}

	public void Game_Won_Player_By_Killing()
	{ 
		Race_Decided = true;
		Player.SendMessage("PlayWinAnimation");
		
		Distance_Ticker_Label.text = "You Have Killed all your Opponents";
		
		Distance_Ticker.SetActive(true);

		StartCoroutine(Show_Game_Won(4.0f)); 
	}

	public void Death_Count()
	{
		Died_Bikers++;
	}

	public void Show_Distance()
	{
	
		if( Distance < 0 )
		{
			Print_Distance.color = Color.red;
			// The magnitude is shown in red. For example, -35.7 shows as "35".
			Print_Distance.text = ""+((int)-Distance);
		}else{
			Print_Distance.text = "" + ((int)Distance);
			Print_Distance.color = Color.green;
		}
		// Falling more than To_Beat_player behind starts a 4 second delay before game over, once.
		if( Distance < -To_Beat_player )
		{
			if( Race_Decided ) return;
			Race_Decided = true;

			StartCoroutine( The_Game_Is_Over(4.0f));

			Beaten_Player_With_Distance.SetActive(true);

			return;

		}else{
			// Levels 4 and 5 only. Coming within 60 behind sets the enemy's
			// Now_Calculate_Distance, which this class never clears. Until then, being more than
			// 60 behind shows "Chase the Biker" instead of the number.
			if( Level_Is > 3 && Level_Is < 6 ) 
			{
				if( Distance > -60 )
				{
					Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance = true;
				}

				if( Distance < -60 && Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance !=true )
				{
					Print_Distance.text = "Chase the Biker ";
				}
			
			} 
			// Being ahead by more than Distance_To_Beat_Enim is a win.
			if( Distance > Distance_To_Beat_Enim && !Race_Decided )
			{
				Game_Won_Player();
			}
		}

		// When the player is 1 to 2 units ahead, the enemy's racing speed is set to the player's
		// speed plus 4.
		if( Distance >= 1.0f && Distance <= 2.0f && Enemy != null )
		{
			Enemy.GetComponent<Enemy_Bike_AI>().Enim_Racing_Speed = Player.GetComponent<player_controls>().player_speed + 4.0f;
		}
	}

	private IEnumerator Show_Game_Won(float sec)
	{
		// WaitForSeconds uses scaled time, so this only completes while timeScale is above 0.
		yield return new WaitForSeconds(sec);

		Time.timeScale = 0.0f;
		
		this.Game_Won.GetComponent<Game_Won>().Show();
	}

	private IEnumerator The_Game_Is_Over(float sec)
	{
		yield return new WaitForSeconds(sec);
		
		_Game_Over();

		Beaten_Player_With_Distance.SetActive(false);
	}
}
