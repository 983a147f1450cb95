using UnityEngine;

/// <summary>
/// The race car. GameEngine starts it at GO (GAMESTARTforCarControl), stops it at the end (GAMEOVER,
/// ElFreni) and cuts maxSpeed at each damage stage; the car tells GameEngine its speed, gear, crashes
/// and laps.
/// </summary>
public class CarControlCS : MonoBehaviour {

	public float maxSpeed;
	public bool GAMEOVER;
	public bool GAMESTARTforCarControl;

	float Hizlanma;
	float Kmh;
	bool ElFreniCekili;
	int Tur = 1;
	GameEngine MyGameEngine;

	/// <summary>
	/// Top speed and pull come from the saved upgrade tiers, with the figures that the garage shows.
	/// This is in Awake because GameEngine.Start may already cut maxSpeed for saved damage.
	/// </summary>
	void Awake () {
		int FitesUpgradeV = PlayerPrefs.GetInt ("FitesUpgrade");
		int EngineUpgradeV = PlayerPrefs.GetInt ("EngineUpgrade");
		float[] MaxSpeeds = { 200f, 280f, 340f, 420f };
		float[] Beygir = { 300f, 450f, 625f, 1000f };
		maxSpeed = MaxSpeeds [FitesUpgradeV];
		// At full throttle the car gains HP / 10 km/h each second.
		Hizlanma = Beygir [EngineUpgradeV] / 10f;
	}

	void Start () {
		MyGameEngine = GameObject.Find ("GameEngine").GetComponent<GameEngine> ();
		MyGameEngine.UpdateLapText (Tur);
	}

	void Update () {
		float Gaz = 0f;
		if (GAMESTARTforCarControl == true && GAMEOVER == false && ElFreniCekili == false) {
			Gaz = Input.GetAxis ("Vertical");
		}
		// Forward up to maxSpeed, backward up to 20 km/h; with no throttle it slows at the same rate.
		if (Gaz != 0f) {
			Kmh = Mathf.Clamp (Kmh + Gaz * Hizlanma * Time.deltaTime, -20f, maxSpeed);
		} else {
			Kmh = Mathf.MoveTowards (Kmh, 0f, Hizlanma * Time.deltaTime);
		}

		MyGameEngine.UpdateKmh ((int)Mathf.Abs (Kmh));
		if (Kmh < 0f) {
			MyGameEngine.UpdateGear (-1);
		} else {
			// Five gears, each a fifth of the top speed.
			int Vites = 1 + (int)(Kmh * 5f / maxSpeed);
			if (Vites > 5) {
				Vites = 5;
			}
			MyGameEngine.UpdateGear (Vites);
		}
	}

	/// <summary>
	/// The hit is as hard as the car's speed, and the car stops.
	/// </summary>
	void OnCollisionEnter (Collision collision) {
		if (GAMESTARTforCarControl == true && GAMEOVER == false) {
			float Carpma = Mathf.Abs (Kmh);
			if (Carpma >= 120f) {
				MyGameEngine.HeavyDamage ();
			} else if (Carpma >= 60f) {
				MyGameEngine.MediumDamage ();
			} else if (Carpma >= 20f) {
				MyGameEngine.LowDamage ();
			}
			Kmh = 0f;
		}
	}

	/// <summary>
	/// Each crossing of the finish line ends a lap; the last one wins the race.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (GAMESTARTforCarControl == true && GAMEOVER == false && other.gameObject.name == "FinishLine") {
			if (Tur >= MyGameEngine.LapCount) {
				MyGameEngine.GameOverWON ();
			} else {
				Tur++;
				MyGameEngine.UpdateLapText (Tur);
			}
		}
	}

	/// <summary>
	/// The handbrake: the car stops and the throttle no longer moves it.
	/// </summary>
	public void ElFreni () {
		ElFreniCekili = true;
		Kmh = 0f;
	}
}
