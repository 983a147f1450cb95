/*
 * Runs one timed race scene. Awake reads the race setup and saved money from PlayerPrefs, and
 * Start caches HUD objects by name and begins a coroutine countdown that enables the car. Each
 * frame, Update eases the health bar, advances the race clock, runs the prize count-up and toggles
 * pause on Escape. The public damage methods lower CurrentCarHealth and save it. Zero health, an
 * expired clock or GameOverWON ends the race, banks the prize into TotalMoney and starts three
 * staggered count-ups, after which a tap shows an ad from one of two providers, chosen in turn
 * across races, or loads scene 0 when none is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EZCameraShake;
using System;
using System.Globalization;
using StartApp;
using GoogleMobileAds.Api;


public class GameEngine : MonoBehaviour {

	Text KmhTv;
	Text GearTv;
	Text DakikaTv;
	Text SaniyeTv;
	Text LostRaceBonusTv;
	Text LostTimeBonusTv;
	Text LostTotalBonusTv;
	Text WonRaceBonusTv;
	Text WonTimeBonusTv;
	Text WonTotalBonusTv;
	Text CurrentLapTv;
	Text TotalLapTv;
	Text StartTv;
	Text SureTv;

	ParticleSystem Egzost1, Egzost2, Egzost3, Egzost4, HasarDumani;

	Collider CarCollider;

	GameObject StartObject;
	GameObject info;
	GameObject HurryTv;
	GameObject infoWon;

	/// <summary>
	/// Counts Escape presses; an odd count means paused and an even count means running.
	/// </summary>
	int PauseController = 0;

	public Image CarHealthBar;
	Animator CarHealthAnimator;
	Image KazaEfekti;
	int LowDamageValue = 10;
	int MediumDamageValue = 25;
	int HeavyDamageValue = 40;

	public AudioClip LowDamageSound;
	public AudioClip MediumDamageSound;

	/// <summary>
	/// KaportaUpgrade overwrites this for saved upgrade levels 0 to 3; any other level keeps the
	/// Inspector value.
	/// </summary>
	public float CarHealth;
	/// <summary>
	/// Carried between races through the "CurrentCarHealth" PlayerPrefs key; every damage call and
	/// every game-over path writes it back.
	/// </summary>
	float CurrentCarHealth;
	/// <summary>
	/// Target fill fraction for the health bar; UpdateCarHealthBar moves the bar toward it over
	/// several frames.
	/// </summary>
	float CarHealtRate = 0.99f;
	/// <summary>
	/// Set whenever health changes and cleared once the bar reaches its target, so the bar is only
	/// animated while it has distance to cover.
	/// </summary>
	bool hesapla;
	/// <summary>
	/// Checked before GameOverByDamage and GameOverByTime so neither end runs twice, and it freezes
	/// MyTimer.
	/// </summary>
	bool GAMEOVER;
	/// <summary>
	/// Each flag latches its damage tier, so that tier's speed cut, label and warning happen once
	/// per scene.
	/// </summary>
	bool HafifHasar, OrtaHasar, AgirHasar;
	/// <summary>
	/// Stays true until Hesap3 finishes, so a tap during the prize count-up does not skip to the
	/// ad.
	/// </summary>
	bool Bekle = true;

	GameObject LightDamageTv, MediumDamageTv, HeavyDamageTv;
	/// <summary>
	/// The three tier multipliers are fractions of CarHealth that KaportaUpgrade sets; HasarDurumu
	/// compares health against them.
	/// </summary>
	float HafifHasarCarpani;
	float OrtaHasarCarpani;
	float AgirHasarCarpani;

	CameraShakeInstance shake;

	/// <summary>
	/// Race time in seconds, read from the "Time" key and decreased only while the race is running.
	/// </summary>
	float timeLeft;
	float pointAnimDurationSec = 1f;
	int WinPrize;
	int TimePrize;
	public AudioClip Win,Loss,Davul, Beep,Beep2,Warning;

	public int LapCount;
	int TotalMoney;
	int Dakika;
	float Saniye;
	/// <summary>
	/// Snapshot of timeLeft taken on each running frame; the win prize multiplies it by TimePrize.
	/// </summary>
	float KalanZaman;
	string Saniyestr;
	bool HurryBool = false;
	/// <summary>
	/// Elapsed time of each count-up, divided by pointAnimDurationSec to give the Lerp position.
	/// </summary>
	float MissionPointAnimTimer;
	float TimePointAnimTimer;
	float TotalPointAnimTimer;
	float RacePointCounter;
	float TimePointCounter;
	float TotalPointCounter;
	float MissionPointDisplayedScore, TimePointDisplayedScore, TotalPointDisplayedScore;
	bool HesapAnimasyonAdim1;
	bool HesapAnimasyonAdim2;
	bool HesapAnimasyonAdim3;
	int TotalBonusYuvarla;
	int KaportaUpgradeV;
	bool GAMESTART = false;
	int WhichLevelisThis;

	float TotalTime;
	float BestTime;
	float CurrentBestTime;
	GameObject RecordRibbon;

	Animator GameMenuPanelAnim;

	/// <summary>
	/// Set by the load callback of either ad provider; ShowAD reads it to decide whether an ad can
	/// be shown.
	/// </summary>
	public bool ReklamYuklendi = false;
	private string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private InterstitialAd interstitial;
	StartAppWrapper.AdEventListener adEventListener;

	/// <summary>
	/// Holds the value read before AdOrder flips the saved flag, so 0 means this race uses the
	/// interstitial.
	/// </summary>
	int WhichAdWillbeShown;




	/// <summary>
	/// RaceProperties must run first because it fills timeLeft. The cast applies before the
	/// division, so 125.7 seconds becomes Dakika 2 and Saniye 5 and the fraction is dropped.
	/// </summary>
	void Awake () {
		RaceProperties ();
		GetTotalMoney();
		Dakika=(int)timeLeft/60;
		Saniye=(int)timeLeft%60;

	}

	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so every reference is cached here while it
		// is still active, and only then are the labels hidden.
		CarCollider = GameObject.Find ("MyCar").GetComponent<Collider> ();


		KmhTv = GameObject.Find ("KmhText").GetComponent<Text> ();
		GearTv = GameObject.Find ("GearText").GetComponent<Text> ();
		DakikaTv = GameObject.Find ("DakikaTv").GetComponent<Text> ();
		SaniyeTv = GameObject.Find ("SaniyeTv").GetComponent<Text> ();
		DakikaTv.text = Dakika.ToString();
		SaniyeTv.text = Saniye.ToString();
		LostRaceBonusTv = GameObject.Find ("LostRaceBonusTv").GetComponent<Text>();
		LostTimeBonusTv = GameObject.Find ("LostTimeBonusTv").GetComponent<Text>();
		LostTotalBonusTv = GameObject.Find ("LostTotalBonusTv").GetComponent<Text>();
		WonRaceBonusTv = GameObject.Find ("WonRaceBonusTv").GetComponent<Text>();
		WonTimeBonusTv = GameObject.Find ("WonTimeBonusTv").GetComponent<Text>();
		WonTotalBonusTv = GameObject.Find ("WonTotalBonusTv").GetComponent<Text>();
		CurrentLapTv = GameObject.Find ("CurrentLapTv").GetComponent<Text>();
		TotalLapTv = GameObject.Find ("TotalLapTv").GetComponent<Text>();

		LapSetup ();

		StartObject = GameObject.Find ("STARTOBJECT");
		StartTv = GameObject.Find ("StartTv").GetComponent<Text>();

		LightDamageTv = GameObject.Find ("LightDamageTv");
		LightDamageTv.SetActive (false);
		MediumDamageTv = GameObject.Find ("MediumDamageTv");
		MediumDamageTv.SetActive (false);
		HeavyDamageTv = GameObject.Find ("HeavyDamageTv");
		HeavyDamageTv.SetActive (false);

		Egzost1 = GameObject.Find ("Egzoz1").GetComponent<ParticleSystem> ();
		Egzost2 = GameObject.Find ("Egzoz2").GetComponent<ParticleSystem> ();
		Egzost3 = GameObject.Find ("Egzoz3").GetComponent<ParticleSystem> ();
		Egzost4 = GameObject.Find ("Egzoz4").GetComponent<ParticleSystem> ();
		HasarDumani = GameObject.Find("Hasar1").GetComponent<ParticleSystem>();
		HasarDumani.Stop ();

		CarHealthAnimator = GameObject.Find ("CarHealth").GetComponent<Animator>();
		KazaEfekti = GameObject.Find ("KazaEfekti").GetComponent<Image> ();

		RecordRibbon = GameObject.Find ("RecordRibbon");
		RecordRibbon.SetActive (false);
		info = GameObject.Find ("info");
		info.SetActive (false);
		infoWon = GameObject.Find ("infoWon");
		infoWon.SetActive (false);

		HurryTv = GameObject.Find ("HurryTv");
		HurryTv.SetActive (false);

		SureTv = GameObject.Find ("SureTv").GetComponent<Text> ();
		SureTv.text = string.Empty;

		GameMenuPanelAnim = GameObject.Find ("GameMenuPanel").GetComponent<Animator> ();



		Egzost1.Stop ();
		Egzost2.Stop ();
		Egzost3.Stop ();
		Egzost4.Stop ();

		// KaportaUpgrade must set CarHealth and the tier multipliers before GetCurrentDamage
		// compares the loaded health against them. AdOrder starts loading an ad while the race
		// runs.
		KaportaUpgrade ();
		RaceStart ();
		GetCurrentDamage ();
		AdOrder ();



	}

	// Update is called once per frame
	void Update () {
		UpdateCarHealthBar ();

		MyTimer ();
		ParaSay ();

		// Tapping continues only after the race has ended and Hesap3 has cleared Bekle.
		if (GAMEOVER == true && Bekle == false)

			if (Input.GetMouseButtonDown (0)) {

			ShowAD ();
		}
		// On pausing, the menu animation starts first and time stops 0.17 s later. On resuming,
		// time restarts at once.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PauseController++;
			if (PauseController % 2 != 0) {
				PauseMenu ();
				StartCoroutine (TimeStop (0.17f));
			}  else {
				Time.timeScale = 1f;
				PauseMenuOff ();
			}

			
		}

	}

	/// <summary>
	/// Called with the current speed. The four exhaust emitters play from 0 to 20 and stop above
	/// 20, and a negative speed leaves them as they are.
	/// </summary>
	public void UpdateKmh (float CurrentKmh) {
		KmhTv.text = CurrentKmh.ToString ();
		if (CurrentKmh >= 0 && CurrentKmh <= 20 && Egzost1.isStopped) {
			Egzost1.Play ();
		} else if (CurrentKmh > 20 && Egzost1.isPlaying) {
			Egzost1.Stop ();
		}
		if (CurrentKmh >= 0 && CurrentKmh <= 20 && Egzost2.isStopped) {
			Egzost2.Play ();
		} else if (CurrentKmh > 20 && Egzost2.isPlaying) {
			Egzost2.Stop ();
		}
		if (CurrentKmh >= 0 && CurrentKmh <= 20 && Egzost3.isStopped) {
			Egzost3.Play ();
		} else if (CurrentKmh > 20 && Egzost3.isPlaying) {
			Egzost3.Stop ();
		}
		if (CurrentKmh >= 0 && CurrentKmh <= 20 && Egzost4.isStopped) {
			Egzost4.Play ();
		} else if (CurrentKmh > 20 && Egzost4.isPlaying) {
			Egzost4.Stop ();
		}

		// Below 70% health the damage smoke shows only under 80 speed. Above that health, the
		// smoke keeps the state HasarDumaniFonksiyonu gave it.
		if (CurrentKmh >= 80 && HasarDumani.isPlaying && CurrentCarHealth < CarHealth * 0.7f) {
			HasarDumani.Stop ();
		} else if (CurrentKmh < 80 && HasarDumani.isStopped && CurrentCarHealth < CarHealth * 0.7f) {
			HasarDumani.Play ();
		}



	}


	public void UpdateGear(int CurrentGear) {

		// A negative gear is shown as reverse.
		if (CurrentGear >= 0) {
			GearTv.text = CurrentGear.ToString ();
		} else {
			GearTv.text = "R";
		}

	}


	/// <summary>
	/// Loads the health saved by the previous race and sets hesapla so the bar slides to the loaded
	/// fraction. The smoke and tier checks then run, so an already damaged car starts with its
	/// speed cuts applied.
	/// </summary>
	void GetCurrentDamage () {
		

		CurrentCarHealth = PlayerPrefs.GetFloat ("CurrentCarHealth");
		hesapla = true;
		HasarDumaniFonksiyonu ();
		HasarDurumu ();
	}

	/// <summary>
	/// Feedback comes first: sound, screen flash, camera shake. Then a randomly scaled share of
	/// LowDamageValue is taken off, saved, and passed on to the bar, the smoke and the tiers.
	/// </summary>
	public void LowDamage () {
		GetComponent<AudioSource> ().PlayOneShot (LowDamageSound);
		HasarEfekti (0.1F);
		ShakeCameraLowDamage (0.88f, 20.0f, 0.1f, 0.1f);
		CurrentCarHealth =  CurrentCarHealth - Damager(LowDamageValue);
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		hesapla = true;


		HasarDumaniFonksiyonu ();
		HasarDurumu ();
	}

	/// <summary>
	/// The tiers are checked in turn within one call, so a single hit can cross several of them.
	/// With CarHealth 100 the thresholds are 80, 60 and 40, and crossing all three multiplies
	/// maxSpeed by 0.9 × 0.9 × 0.7 = 0.567.
	/// </summary>
	void HasarDurumu () {
		if (CurrentCarHealth < CarHealth * HafifHasarCarpani && HafifHasar == false) {
			HafifHasar = true;
			GameObject.Find ("MyCar").GetComponent<CarControlCS> ().maxSpeed *= 0.9f; //kaporta hasarına bağlı maxspeed değişiyor
				//kritik hasar vurmuş olursan bunu gösteriyor.
			LightDamageTv.SetActive(true);
			Destroy (LightDamageTv, 5.0f);
			WarningSound ();
		}

		if (CurrentCarHealth < CarHealth * OrtaHasarCarpani && OrtaHasar == false) {
			// Removes the light-damage label at once when the medium one appears, so two labels
			// never show together.
			Destroy (LightDamageTv);
				OrtaHasar = true;
			GameObject.Find ("MyCar").GetComponent<CarControlCS> ().maxSpeed *= 0.9f;
			MediumDamageTv.SetActive (true);
			Destroy (MediumDamageTv, 5.0f);
			WarningSound ();
		}

		if (CurrentCarHealth < CarHealth * AgirHasarCarpani && AgirHasar == false) {
			Destroy (MediumDamageTv);
			AgirHasar = true;
			GameObject.Find ("MyCar").GetComponent<CarControlCS> ().maxSpeed *= 0.7f;
			HeavyDamageTv.SetActive (true);
			Destroy (HeavyDamageTv, 7.0f);
			WarningSound ();
		}
	}

	void WarningSound () {
		GetComponent<AudioSource> ().PlayOneShot (Warning);
	}

	void UpdateCarHealthBar () {

		// Only runs while hesapla is set. At or below zero health the race ends once and the
		// target becomes an empty bar.
		if (hesapla) {

			if (CurrentCarHealth > 0f) {
			CarHealtRate = CurrentCarHealth / CarHealth; 
			} else if (GAMEOVER == false) {
				GAMEOVER = true;
				GameOverByDamage ();
				CarHealtRate = 0f;
			}

			// Each frame the bar closes a share of the remaining gap equal to deltaTime × 2.5,
			// which is about 4% at 60 frames per second.
			CarHealthBar.fillAmount = Mathf.Lerp (CarHealthBar.fillAmount, CarHealtRate, Time.deltaTime * 2.5f);

			// The animation ends once the fill is within half a hundredth of its target, so a Lerp
			// that only approaches it still ends. For example, 0.7496 is close enough to 75 / 100.
			if (Mathf.Abs (CarHealthBar.fillAmount - CarHealtRate) < 0.005f) {
				hesapla = false;
			}

			if (CarHealtRate == 0) {
				StartCoroutine (HealthBariSifirla (1.0f));
			}

			// The trigger is set on every frame while the bar is still moving.
			CarHealthAnimator.SetTrigger ("HealthBarTrigger");
		}

	

	}

	IEnumerator HealthBariSifirla(float time) {
		yield return new WaitForSeconds (time);
		CarHealthBar.fillAmount = 0f;
	}

	/// <summary>
	/// Shows the flash image for the given number of seconds, then hides it again through
	/// HasarEfektiSifirla.
	/// </summary>
	void HasarEfekti (float time) {
		KazaEfekti.enabled = true;
		StartCoroutine (HasarEfektiSifirla (time));
	}

	IEnumerator HasarEfektiSifirla (float time) {
		yield return new WaitForSeconds (time);
		KazaEfekti.enabled = false;
	}



	/// <summary>
	/// Uses fixed fractions rather than the upgrade multipliers, and the last matching check sets
	/// the size. With 100 health and 35 left, the smoke plays at size 5.
	/// </summary>
	void HasarDumaniFonksiyonu () {
		if (CurrentCarHealth < CarHealth * 0.8f) {
			HasarDumani.Play ();
			HasarDumani.startSize = 1;
		}

		if (CurrentCarHealth < CarHealth * 0.6f) {
			HasarDumani.startSize = 2;
		}

		if (CurrentCarHealth < CarHealth * 0.4f) {
			HasarDumani.startSize = 5;
		}
	}

	public void MediumDamage () {
		GetComponent<AudioSource> ().PlayOneShot (MediumDamageSound);
		HasarEfekti (0.17F);
		ShakeCameraMediumDamage (2f, 2f, 0.05f, 0.7f);
		CurrentCarHealth =  CurrentCarHealth - Damager (MediumDamageValue);
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		hesapla = true;



		HasarDumaniFonksiyonu ();
		HasarDurumu ();
	}


	public void HeavyDamage () {
		GetComponent<AudioSource> ().PlayOneShot (MediumDamageSound);
		HasarEfekti (0.37F);
		ShakeCameraHeavyDamage (4f, 4f, 0.01f, 1.1f);
		CurrentCarHealth =  CurrentCarHealth - Damager (HeavyDamageValue);
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		hesapla = true;

		HasarDumaniFonksiyonu ();
		HasarDurumu ();
	}

	/// <summary>
	/// A roll of 1 keeps 30% of the amount and a roll of 2 keeps 60%, using integer division; any
	/// other roll keeps all of it. For MediumDamageValue 25, a roll of 1 gives 750 / 100 = 7.
	/// </summary>
	int Damager (int DamageAmount) {
		int damage = (int)UnityEngine.Random.Range (1f, 4f);
		if (damage == 1) {
			DamageAmount = DamageAmount * 30 / 100;
		} else if (damage == 2) {
			DamageAmount = DamageAmount * 60 / 100;
		} else if (damage == 3) {
			DamageAmount = DamageAmount * 1;
		}
		return DamageAmount;
	}

	public void ShakeCameraLowDamage(float magn, float rough, float fadeIn, float ShakeTime)
	{
		// After ShakeTime seconds, ShakerStop fades the shake out over 0.1 s.
		shake = CameraShaker.Instance.StartShake(magn, rough, 0.01f, new Vector3(0.25f, 0.25f, 0.25f), new Vector3(1f, 1f, 1f));
		StartCoroutine (ShakerStop (ShakeTime));
	}

	public void ShakeCameraMediumDamage(float magn, float rough, float fadeIn, float ShakeTime)
	{
		shake = CameraShaker.Instance.StartShake(4f, 5f, 0.01f, new Vector3(0.75f, 0.75f, 0.75f), new Vector3(2f, 2f, 2f));
		StartCoroutine (ShakerStop (ShakeTime));
	}

	public void ShakeCameraHeavyDamage(float magn, float rough, float fadeIn, float ShakeTime)
	{
		shake = CameraShaker.Instance.StartShake(4f, 5f, 0.01f, new Vector3(1.15f, 1.15f, 1.15f), new Vector3(7f, 7f, 7f));
		StartCoroutine (ShakerStop (ShakeTime));
	}

	/// <summary>
	/// Fades whichever shake is stored in shake at the time the wait ends.
	/// </summary>
	IEnumerator ShakerStop (float time) {
		yield return new WaitForSeconds (time);
		shake.StartFadeOut(0.1f);
	}


	/// <summary>
	/// Dakika and Saniye form a separate display countdown. Saniye runs down below zero, then
	/// carries on from 60 while whole minutes remain. timeLeft is only used for the hurry warning and
	/// the time prize.
	/// </summary>
	void MyTimer (){
		if (GAMEOVER == false && GAMESTART == true) {

			timeLeft -= Time.deltaTime;

			Saniye -= Time.deltaTime;
			// The roll happens once the seconds run out, before they are shown. For example,
			// 1:00.01 shows next as 0:59.99.
			if (Dakika > 0 && Saniye < 0) {
				Dakika -= 1; 
				Saniye += 60f;
				DakikaTv.text = Dakika.ToString();
			}
			// Formats the seconds to two decimals, and the check below adds a leading zero, so 5.3
			// appears as "05.30".
			Saniyestr = string.Format ("{0:0.00}", Saniye);
			KalanZaman = timeLeft;
			// The warning fires once, when under 15 seconds remain, and its label is destroyed 8
			// seconds later.
			if (timeLeft < 15 && HurryBool == false) {
				HurryBool = true;
				GetComponent<AudioSource> ().PlayOneShot (Beep2);
				HurryTv.SetActive (true);
				Destroy (HurryTv, 8.0f);
			}


			if (Saniye < 10) {
				Saniyestr = "0" + Saniyestr;
				SaniyeTv.text = Saniyestr;
			}
			else {
				SaniyeTv.text = Saniyestr;
			}
		}

		// This check runs even when the timer is not ticking. Dakika and Saniye only change while
		// the race is running, so it fires only when the clock has truly run out.
		if (Dakika == 0 && Saniye <= 0 && GAMEOVER == false) {
			SaniyeTv.text = "00.00";
			GameOverByTime ();
		}
	}

	/// <summary>
	/// LapCount comes from PlayerPrefs in RaceProperties, so the total is fixed before the race
	/// starts.
	/// </summary>
	void LapSetup () {
		TotalLapTv.text = LapCount.ToString ();
	}

	public void UpdateLapText (int CurrentLap) {
		CurrentLapTv.text = CurrentLap.ToString();
	}

	/// <summary>
	/// Saves health and stops the car through its GAMEOVER flag and ElFreni. The time is recorded
	/// before the prize is worked out, and the prize uses the last KalanZaman.
	/// </summary>
	public void GameOverWON () {
		GAMEOVER = true;
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().GAMEOVER = true;
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().ElFreni();
		GetComponent<AudioSource> ().PlayOneShot (Win);
		RecordPlayerBestTime ();
		WinnerPuanHesapla ();
	}

	void GameOverByTime() {
		GAMEOVER = true;
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().GAMEOVER = true;
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().ElFreni();
		GetComponent<AudioSource> ().PlayOneShot (Loss);

		LooserPuanHesapla ();
	}

	void GameOverByDamage () {
		GAMEOVER = true;
		PlayerPrefs.SetFloat ("CurrentCarHealth", CurrentCarHealth);
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().GAMEOVER = true;
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().ElFreni();
		GetComponent<AudioSource> ().PlayOneShot (Loss);
		

		LooserPuanHesapla ();
	}

	void WinnerPuanHesapla () {

		GameObject.Find ("GameOverPanelWon").GetComponent<Animator> ().SetTrigger ("WonPanel");
		LostRaceBonusTv.text = "0";
		LostTimeBonusTv.text = "0";
		LostTotalBonusTv.text = "0";



		// The prize is WinPrize plus TimePrize × remaining seconds. For example, 500 + 10 × 12.6
		// gives a time bonus of 126 and a total of 626, and each part is truncated before being
		// added to TotalMoney.
		RacePointCounter = WinPrize;
		TimePointCounter = TimePrize * KalanZaman;
		TotalPointCounter = RacePointCounter + TimePointCounter;

		TotalMoney = TotalMoney + (int)RacePointCounter + (int)TimePointCounter;
		// Money is saved before the count-up plays, so leaving early still keeps the prize.
		SetTotalMoney ();

		SaymayaBasla ();
	}

	void LooserPuanHesapla () {
			
		
			
		GameObject.Find ("GameOverPanelLost").GetComponent<Animator> ().SetTrigger ("LostPanel");
		LostRaceBonusTv.text = "0";
		LostTimeBonusTv.text = "0";
		LostTotalBonusTv.text = "0";

			
		// A lost race pays a fixed 50, with no time bonus.
		RacePointCounter = 50f;
		TimePointCounter = 0;
		TotalPointCounter = RacePointCounter + TimePointCounter;

		TotalMoney = TotalMoney + (int)RacePointCounter + (int)TimePointCounter;
		SetTotalMoney ();



		SaymayaBasla ();

		}

	/// <summary>
	/// Starts the race, time and total count-ups at 1, 2 and 3 seconds, each with a drum sound.
	/// </summary>
	void SaymayaBasla() {
		StartCoroutine (Hesap1 (1.0f));
		StartCoroutine (Hesap2 (2.0f));
		StartCoroutine (Hesap3 (3.0f));
	}

	/// <summary>
	/// Each count-up keeps running every frame once its flag is set; Lerp clamps at 1, so the value
	/// stays on its final number.
	/// </summary>
	void ParaSay () {
		if (HesapAnimasyonAdim1 == true) {
			RaceBonusCountUp ();
		}
		if (HesapAnimasyonAdim2 == true) {
			TimeBonusCountUp ();
		}
		if (HesapAnimasyonAdim3 == true) {
			TotalBonusCountUp ();
		}

	}

	/// <summary>
	/// Counts from 0 to the prize over pointAnimDurationSec, so a 500 prize shows 250 after half a
	/// second. Both the won and lost labels are written, since only one panel is showing.
	/// </summary>
	void RaceBonusCountUp () {
		MissionPointAnimTimer += Time.deltaTime;
		float time = MissionPointAnimTimer / pointAnimDurationSec;
		MissionPointDisplayedScore = Mathf.Lerp (0.0f, RacePointCounter, time);
		int RacePointCounterRounded = (int)MissionPointDisplayedScore;

		LostRaceBonusTv.text = BinlikAyraci (RacePointCounterRounded);
		WonRaceBonusTv.text = BinlikAyraci (RacePointCounterRounded);
	}

	void TimeBonusCountUp () {
		TimePointAnimTimer += Time.deltaTime;
		float time = TimePointAnimTimer / pointAnimDurationSec;
		TimePointDisplayedScore = Mathf.Lerp (0.0f, TimePointCounter, time);
		int TimePointCounterRounded = (int)TimePointDisplayedScore;

		LostTimeBonusTv.text = BinlikAyraci ( TimePointCounterRounded);
		WonTimeBonusTv.text = BinlikAyraci ( TimePointCounterRounded);
	}

	void TotalBonusCountUp () {
		TotalPointAnimTimer += Time.deltaTime;
		float time = TotalPointAnimTimer / pointAnimDurationSec;
		TotalPointDisplayedScore = Mathf.Lerp (0.0f, TotalPointCounter, time);
		int TotalPointCounterRounded = (int)TotalPointDisplayedScore;


		LostTotalBonusTv.text = BinlikAyraci (TotalPointCounterRounded);
		WonTotalBonusTv.text = BinlikAyraci (TotalPointCounterRounded);
	}
		

	/// <summary>
	/// "#,0" groups thousands with the current culture's separator, so 12345 shows as "12,345"
	/// under en-US and "12.345" under tr-TR.
	/// </summary>
	string BinlikAyraci (int AyrilacakOlanSayi) {
		return AyrilacakOlanSayi.ToString ("#,0", CultureInfo.CurrentCulture);
	}

	void GetTotalMoney () {
		TotalMoney = PlayerPrefs.GetInt ("TotalMoney");
	}

	void SetTotalMoney () {
		PlayerPrefs.SetInt ("TotalMoney", TotalMoney);
	}

	/// <summary>
	/// Higher upgrades raise CarHealth and lower the tier fractions. At level 2 the tiers begin
	/// below 130, 100 and 60 of 200.
	/// </summary>
	void KaportaUpgrade () {
		KaportaUpgradeV = PlayerPrefs.GetInt ("KaportaUpgrade");

		if (KaportaUpgradeV == 0) {
			CarHealth = 100;
			HafifHasarCarpani = 0.8f;
			OrtaHasarCarpani = 0.6f;
			AgirHasarCarpani = 0.4f;
		} else if (KaportaUpgradeV == 1)  {
			CarHealth = 150;
			HafifHasarCarpani = 0.7f;
			OrtaHasarCarpani = 0.55f;
			AgirHasarCarpani = 0.35f;
		} else if (KaportaUpgradeV == 2) {
			CarHealth = 200;
			HafifHasarCarpani = 0.65f;
			OrtaHasarCarpani = 0.5f;
			AgirHasarCarpani = 0.3f;
		} else if (KaportaUpgradeV == 3) {
			CarHealth = 300;
			HafifHasarCarpani = 0.6f;
			OrtaHasarCarpani = 0.45f;
			AgirHasarCarpani = 0.2f;
		}
	}

	IEnumerator Hesap1 (float time) {
		yield return new WaitForSeconds (time);
		HesapAnimasyonAdim1 = true;
		GetComponent<AudioSource> ().PlayOneShot (Davul);

	}

	IEnumerator Hesap2 (float time) {
		yield return new WaitForSeconds (time);
		GetComponent<AudioSource> ().PlayOneShot (Davul);
		HesapAnimasyonAdim2 = true;
	}

	/// <summary>
	/// Clearing Bekle here allows the tap that leads to the ad. Level 24 swaps the info panel for
	/// infoWon.
	/// </summary>
	IEnumerator Hesap3(float time) {
		yield return new WaitForSeconds (time);
		GetComponent<AudioSource> ().PlayOneShot (Davul);
		HesapAnimasyonAdim3 = true;
		Bekle = false;
		info.SetActive (true);
		if (WhichLevelisThis == 24) {
			info.SetActive (false);
			infoWon.SetActive (true);

		}
	}

	/// <summary>
	/// Shows 3, 2 and 1 at 1, 2 and 3 seconds and GO at 4 seconds, then hides the text at 5. The
	/// clock and the car stay idle until Go sets their start flags.
	/// </summary>
	void RaceStart () {
		StartCoroutine (Three (1.0f));
		StartCoroutine (Two (2.0f));
		StartCoroutine (One (3.0f));
		StartCoroutine (Go (4.0f));
		StartCoroutine (Started (5.0f));


	}

	IEnumerator Three (float time) {
		yield return new WaitForSeconds (time);
		StartTv.text = "3";
		GetComponent<AudioSource> ().PlayOneShot (Beep);
	}

	IEnumerator Two (float time) {
		yield return new WaitForSeconds (time);
		StartTv.text = "2";
		GetComponent<AudioSource> ().PlayOneShot (Beep);
	}

	IEnumerator One (float time) {
		yield return new WaitForSeconds (time);
		StartTv.text = "1";
		GetComponent<AudioSource> ().PlayOneShot (Beep);
	}

	IEnumerator Go (float time) {
		yield return new WaitForSeconds (time);
		GAMESTART = true;
		GameObject.Find ("MyCar").GetComponent<CarControlCS> ().GAMESTARTforCarControl = true;
		StartObject.SetActive (false);
		StartTv.text = "GO";
		GetComponent<AudioSource> ().PlayOneShot (Beep2);
	}

	IEnumerator Started (float time) {
		yield return new WaitForSeconds (time);
		StartTv.enabled = false;
	}

	/// <summary>
	/// Reads the race setup from PlayerPrefs. TotalTime keeps the starting time so the elapsed race
	/// time can be worked out later.
	/// </summary>
	void RaceProperties () {
		WhichLevelisThis = PlayerPrefs.GetInt ("WhichLevelisThis");
		timeLeft = PlayerPrefs.GetFloat ("Time");
		LapCount = PlayerPrefs.GetInt ("LapCount");
		WinPrize = PlayerPrefs.GetInt ("WinPrize");
		TimePrize = PlayerPrefs.GetInt ("TimePrize");
		// The key is the level number followed by "BestTime", for example "7BestTime" for level 7.
		CurrentBestTime = PlayerPrefs.GetFloat (WhichLevelisThis + "BestTime");
		TotalTime = timeLeft;
	}

	void RecordPlayerBestTime () {
		
		// The elapsed time is the starting time minus the time left, so with 120 at the start and
		// 37.5 left, the elapsed time is 82.5.
		BestTime = TotalTime - timeLeft;
	
		SureTv.text = DakikayaCevir (BestTime);
		// A stored value of 0 means no record yet. The first finish is saved without the ribbon,
		// and the ribbon only shows when an existing record is beaten.
		if (BestTime < CurrentBestTime && CurrentBestTime > 0.0f) {
			PlayerPrefs.SetFloat (WhichLevelisThis + "BestTime", BestTime);
			RecordRibbon.SetActive (true);
		} else if (CurrentBestTime == 0f) {
			PlayerPrefs.SetFloat (WhichLevelisThis + "BestTime", BestTime);
		}
	}

	/// <summary>
	/// Drops fractions and pads both parts to two digits, so 83.6 seconds becomes "01 : 23".
	/// </summary>
	string DakikayaCevir (float RaceTime) {
		int RecordMinute = (int)RaceTime / 60;
		int RecordSecond = (int)RaceTime % 60;

		string dakikaString = RecordMinute.ToString ();
		string saniyeString = RecordSecond.ToString ();
		if (RecordMinute < 10) {
			dakikaString = "0" + dakikaString;
		}
		if  (RecordSecond < 10) {
			saniyeString = "0" + saniyeString;
		}
		return dakikaString + " : " + saniyeString;
	}

	void PauseMenu () {
		GameMenuPanelAnim.SetBool ("Pause", true);
	}

	void PauseMenuOff () {
		GameMenuPanelAnim.SetBool ("Pause", false);
	}

	IEnumerator TimeStart (float time) {
		yield return new WaitForSeconds (time);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// The wait runs in scaled time, which is still 1 at this point.
	/// </summary>
	IEnumerator TimeStop (float time) {
		yield return new WaitForSeconds (time);
		// A resume within the wait leaves the game running.
		if (PauseController % 2 != 0) {
			Time.timeScale = 0f;
		}
	}

	/// <summary>
	/// Time.timeScale is global and stays 0 after a pause, so both scene loads reset it first.
	/// </summary>
	public void BackToTheGarage () {
		Time.timeScale = 1f;
		SceneManager.LoadScene (0);
	}

	public void RestartRace () {
		Time.timeScale = 1f;
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);


	}

	/// <summary>
	/// Relays the ad provider's load result. The parameterless constructor leaves MyGameEngine
	/// null, so onReceiveAd then sets nothing.
	/// </summary>
	public class AdEventListenerImplementation : StartAppWrapper.AdEventListener
	{
		GameEngine MyGameEngine;
		StartAppWrapper.AdDisplayListener adDisplayListener = new AdDisplayListenerImplementation();

		public AdEventListenerImplementation ()
		{
		}

		public AdEventListenerImplementation (GameEngine gameEngine)
		{
			MyGameEngine = gameEngine;
		}

		public void onReceiveAd ()
		{
			if (MyGameEngine != null) {
				MyGameEngine.ReklamYuklendi = true;
			}
		}

		public void onFailedToReceiveAd()
		{
		}
	}

	/// <summary>
	/// Once the ad has been hidden, play returns to scene 0.
	/// </summary>
	public class AdDisplayListenerImplementation : StartAppWrapper.AdDisplayListener
	{
		public void adHidden()
		{
			SceneManager.LoadScene (0);
		}
		public void adDisplayed()
		{
			
		}
		
		public void adClicked()
		{
			
		}
	}

	/// <summary>
	/// Switches between the two providers across races: the saved value is read, used for this race
	/// and then flipped, so 0 loads the interstitial and stores 1.
	/// </summary>
	public void AdOrder () {
		WhichAdWillbeShown = PlayerPrefs.GetInt ("WhichAdWillbeShown");
		if (WhichAdWillbeShown == 0) {

			RequestInterstitial ();
			PlayerPrefs.SetInt ("WhichAdWillbeShown", 1);


		} else {
			StartAppinit ();
			PlayerPrefs.SetInt ("WhichAdWillbeShown", 0);
			
		}
		

		
	}

	AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.Build();
	}

	
	
	/// <summary>
	/// The handlers are attached before LoadAd, so the loaded event can set ReklamYuklendi.
	/// </summary>
	private void RequestInterstitial()
	{
		adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		// Initialize an InterstitialAd.
		this.interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
		this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		this.interstitial.OnAdOpening += HandleInterstitialOpened;
		this.interstitial.OnAdClosed += HandleInterstitialClosed;
		this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		
		// Load an interstitial ad.
		this.interstitial.LoadAd(createAdRequest());
	}
	
	/// <summary>
	/// Shows the ad from the provider chosen for this race if one has loaded. Otherwise it goes
	/// straight to scene 0.
	/// </summary>
	void ShowAD()
	{
		if (ReklamYuklendi == true && WhichAdWillbeShown == 0) {
			interstitial.Show ();
			
		} else if (ReklamYuklendi == true) {
			StartAppWrapper.showAd (new AdDisplayListenerImplementation ());
		} else {
			SceneManager.LoadScene (0);
		}
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		ReklamYuklendi = true;
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
	}
	
	/// <summary>
	/// Releases the interstitial before returning to scene 0.
	/// </summary>
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		interstitial.Destroy ();
		SceneManager.LoadScene (0);
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}



	

	

	/// <summary>
	/// The wrapper is initialised before loadAd, and the listener gets this engine so a received ad
	/// sets ReklamYuklendi.
	/// </summary>
	void StartAppinit () {
		StartAppWrapper.init();
		adEventListener = new AdEventListenerImplementation(this);
		StartAppWrapper.loadAd(adEventListener);
	}
}
