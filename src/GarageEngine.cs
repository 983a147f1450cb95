/*
 * Runs the garage menu scene of a racing game. It loads the saved money, car damage, upgrade
 * levels and career best times from PlayerPrefs, shows them through animated text counters and
 * fill bars, and turns button presses into repairs, menu animator changes and scene loads. Start
 * reads every saved value before it looks up the scene objects, then starts short coroutines that
 * switch on per-frame animations; Update advances those animations by checking boolean flags. The
 * money counter, the damage bar and the four stat bars each pair a flag with a target and a timer
 * or lerp, and each flag drops back to false once its animation reaches its target. Race buttons
 * write the chosen race's settings to PlayerPrefs and load a scene after a short delay, while
 * Escape and the back buttons close the shop or career panels, or on the main view show a rating
 * prompt or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Globalization;
using Area730.Notifications;

/// <summary>
/// Every sound is played through GetComponent&lt;AudioSource&gt;(), so the object this component
/// sits on must also carry an AudioSource.
/// </summary>
public class GarageEngine : MonoBehaviour
{   
    float pointAnimDurationSec = 1f;  //***SAYI SAYMA HIZI
    Text MoneyTv;
    Text HpTv;
    Text SpdTv;
    Text HndTv;
    Text DrbTv;
    /// <summary>
    /// Only the Image colour of this button changes, between EnableColor and DisableColor. The code
    /// never touches its interactable state, so Tamir checks RepairisNeeded before charging.
    /// </summary>
    Button RepairButton;
    Color DisableColor;
    Color EnableColor;

    /// <summary>
    /// Holds the last ratio of current to maximum health, recomputed every frame while the health
    /// bar animates.
    /// </summary>
    float CarHealtRate = 1.01f;
    /// <summary>
    /// Every TamirUcreti call overwrites this, so the starting value of 150 is never used as a
    /// price directly.
    /// </summary>
    float TamirParasi = 150;
    bool EngineMenu = true;
    /// <summary>
    /// True while the plain garage view is showing. CareerButton and ShopButton clear it, and the
    /// back paths set it again. KeyCodes uses it to decide whether Escape closes a panel or leaves
    /// the game.
    /// </summary>
    bool Zemin = true;

    /// <summary>
    /// Particle system found under the name "Hasar1". HasarDumaniFonksiyonu sets its start size by
    /// damage level, and a paid repair stops it.
    /// </summary>
    ParticleSystem HasarDumani;
    public AudioClip SofClick;
    public AudioClip Purchased;
    public AudioClip Negative;
    public AudioClip EngineStart;
    /// <summary>
    /// Animator on MyMenuCanvas. The bools "Engine", "Gear", "Tires", "Protective", "Career" and
    /// "ShopButton" and the trigger "RateMe" are set on it from this class.
    /// </summary>
    Animator MyMenuCanvasAnimator;

    Image hpImageForeground;
    Image SpdImageForeground;
    Image HndImageForeground;
    Image DrbImageForeground;
    GameObject LockPanel;

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so this reads 0 only until the first launch
    /// has stored 1.
    /// </summary>
    int FirstRun;
    public Camera MyCamera;
    /// <summary>
    /// Saved balance under the "TotalMoney" key. TotalPointCounter holds the value the money text
    /// animates from or toward.
    /// </summary>
    int TotalMoney;
    /// <summary>
    /// One-shot request for the dollar burst. Tamir sets it, and ParaPatlamasi clears it and spawns
    /// the burst on the next Update.
    /// </summary>
    bool MoneyBoom;
    float TotalPointAnimTimer;
    float TotalPointCounter;
    float TotalPointDisplayedScore;
    /// <summary>
    /// HesapAnimasyonUp counts the text from zero up to TotalPointCounter. HesapAnimasyonDown
    /// counts from TotalPointCounter to TotalMoney. Both add to the same TotalPointAnimTimer.
    /// </summary>
    bool HesapAnimasyonUp;
    bool HesapAnimasyonDown;
    /// <summary>
    /// Remaining health under the "CurrentCarHealth" key. It is set to 100 on first launch and to
    /// CarHealth after a repair.
    /// </summary>
    float CurrentCarHealth;
    public Image CarHealthBar;
    /// <summary>
    /// Maximum health for the current body level, set in GetCurrentMaxCarHealth. Because the field
    /// is public, the Inspector value stays in place when the saved level is outside 0 to 3.
    /// </summary>
    public float CarHealth;
    bool ArabaHasarihesapla;
    /// <summary>
    /// Both this field and KaportaUpgradeVforStatus come from the "KaportaUpgrade" key. This one
    /// picks the maximum health, while the other, refreshed by GetUpgrades, picks the durability
    /// bar.
    /// </summary>
    int KaportaUpgradeV;
    /// <summary>
    /// Set by Hasarislemleri and cleared by Tamir. Tamir does nothing while it is false.
    /// </summary>
    bool RepairisNeeded;

    bool GearMenu;
    bool TiresMenu;
    bool ProtectiveMenu;
    /// <summary>
    /// Prefab spawned by ParaPatlamasi at the pointer position. Each repair creates a new instance,
    /// and this class does not destroy them.
    /// </summary>
    public GameObject DolarPatlamasi;

    //CARINFO
    float CurrentCarinfoHP = 300;
    /// <summary>
    /// Each stat bar fills to its CurrentCarinfo value divided by its CarinfoMax value. The maxima
    /// equal the level-3 values in CalculateCarStatus, so a fully upgraded stat fills its bar
    /// completely. The Rate fields keep the last computed ratio.
    /// </summary>
    float CarinfoMaxHP = 1000f;
    float CarHPRate = 1.01f;
    bool CarinfoHPhesapla;
    float CurrentCarinfoSpd = 200;
    float CarinfoMaxSpd = 420f;
    float CarSpdRate = 1.01f;
    bool CarinfoSpdhesapla;
    float CurrentCarinfoHnd = 30;
    float CarinfoMaxHnd = 100f;
    float CarHndRate = 1.01f;
    bool CarinfoHndhesapla;
    float CurrentCarinfoDrb = 30;
    float CarinfoMaxDrb = 300f;
    float CarDrbRate = 1.01f;
    bool CarinfoDrbhesapla;

    //SAYI SAYMA AYARLARI
    float TotalHPAnimTimer;
    float TotalHPCounter;
    float TotalHPDisplayedScore;
    /// <summary>
    /// Each stat counter takes 1.7 seconds to climb from zero to its value, longer than the
    /// one-second money counter.
    /// </summary>
    float HPAnimDurationSec = 1.7f;
    bool CarinfoHPText;

    float TotalSpdAnimTimer;
    /// <summary>
    /// The 300 starting values for speed and durability are replaced by CalculateCarStatus in Start
    /// whenever the saved levels are between 0 and 3.
    /// </summary>
    float TotalSpdCounter = 300f;
    float TotalSpdDisplayedScore;
    float SpdAnimDurationSec = 1.7f;
    bool CarinfoSpdText;

    float TotalHndAnimTimer;
    float TotalHndCounter = 30f;
    float TotalHndDisplayedScore;
    float HndAnimDurationSec = 1.7f;
    bool CarinfoHndText;

    float TotalDrbAnimTimer;
    float TotalDrbCounter = 300f;
    float TotalDrbDisplayedScore;
    float DrbAnimDurationSec = 1.7f;
    bool CarinfoDrbText;
    //Upgrades
    int EngineUpgradeV;
    /// <summary>
    /// Upgrade levels loaded by GetUpgrades. The engine and Fites levels also choose the base
    /// repair price in TamirUcreti.
    /// </summary>
    int FitesUpgradeV;
    int TiresUpgradeV;
    int KaportaUpgradeVforStatus;

    //CAREER BOOLS
    bool CareerBool1;
    /// <summary>
    /// CareerBoolN becomes true when race N-1 has a saved best time above zero, and that unlocks
    /// race N. Race1 does not check any of these flags.
    /// </summary>
    bool CareerBool2;
    bool CareerBool3;
    bool CareerBool4;
    bool CareerBool5;
    bool CareerBool6;
    bool CareerBool7;
    bool CareerBool8;
    bool CareerBool9;
    bool CareerBool10;
    bool CareerBool11;
    bool CareerBool12;
    bool CareerBool13;
    bool CareerBool14;
    bool CareerBool15;
    bool CareerBool16;
    bool CareerBool17;
    bool CareerBool18;
    bool CareerBool19;
    bool CareerBool20;
    bool CareerBool21;
    bool CareerBool22;
    bool CareerBool23;
    bool CareerBool24;

    //BEST TIMES

    float BestTime1;
    /// <summary>
    /// Best times from the "&lt;N&gt;BestTime" keys. Zero means the race has no recorded time.
    /// </summary>
    float BestTime2;
    float BestTime3;
    float BestTime4;
    float BestTime5;
    float BestTime6;
    float BestTime7;
    float BestTime8;
    float BestTime9;
    float BestTime10;
    float BestTime11;
    float BestTime12;
    float BestTime13;
    float BestTime14;
    float BestTime15;
    float BestTime16;
    float BestTime17;
    float BestTime18;
    float BestTime19;
    float BestTime20;
    float BestTime21;
    float BestTime22;
    float BestTime23;
    float BestTime24;

    /// <summary>
    /// Labels that show each best time as minutes and seconds through DakikayaCevir.
    /// </summary>
    Text Best1Tv;
    Text Best2Tv;
    Text Best3Tv;
    Text Best4Tv;
    Text Best5Tv;
    Text Best6Tv;
    Text Best7Tv;
    Text Best8Tv;
    Text Best9Tv;
    Text Best10Tv;
    Text Best11Tv;
    Text Best12Tv;
    Text Best13Tv;
    Text Best14Tv;
    Text Best15Tv;
    Text Best16Tv;
    Text Best17Tv;
    Text Best18Tv;
    Text Best19Tv;
    Text Best20Tv;
    Text Best21Tv;
    Text Best22Tv;
    Text Best23Tv;
    Text Best24Tv;

    /// <summary>
    /// For races 2 to 24, RaceinfoN stays visible once the race is unlocked and ButtonTextN stays
    /// visible while it is locked. CareerSectionElements hides the other one of each pair.
    /// </summary>
    GameObject Raceinfo2;
    GameObject Raceinfo3;
    GameObject Raceinfo4;
    GameObject Raceinfo5;
    GameObject Raceinfo6;
    GameObject Raceinfo7;
    GameObject Raceinfo8;
    GameObject Raceinfo9;
    GameObject Raceinfo10;
    GameObject Raceinfo11;
    GameObject Raceinfo12;
    GameObject Raceinfo13;
    GameObject Raceinfo14;
    GameObject Raceinfo15;
    GameObject Raceinfo16;
    GameObject Raceinfo17;
    GameObject Raceinfo18;
    GameObject Raceinfo19;
    GameObject Raceinfo20;
    GameObject Raceinfo21;
    GameObject Raceinfo22;
    GameObject Raceinfo23;
    GameObject Raceinfo24;

    GameObject ButtonText2;
    GameObject ButtonText3;
    GameObject ButtonText4;
    GameObject ButtonText5;
    GameObject ButtonText6;
    GameObject ButtonText7;
    GameObject ButtonText8;
    GameObject ButtonText9;
    GameObject ButtonText10;
    GameObject ButtonText11;
    GameObject ButtonText12;
    GameObject ButtonText13;
    GameObject ButtonText14;
    GameObject ButtonText15;
    GameObject ButtonText16;
    GameObject ButtonText17;
    GameObject ButtonText18;
    GameObject ButtonText19;
    GameObject ButtonText20;
    GameObject ButtonText21;
    GameObject ButtonText22;
    GameObject ButtonText23;
    GameObject ButtonText24;

    /// <summary>
    /// Prize values rolled by QuickRace and passed to whichever QRace method it picks.
    /// </summary>
    int QuickRacePrize;
    int QuickTimePrize;
    /// <summary>
    /// Copy of the "Rate" key, read once in isThisFirstRun. A value of 1 makes Escape on the main
    /// view quit without the rating prompt.
    /// </summary>
    int RateMeint;

    //Reactive Notification
    int id = 172711;
    string title = "Race Time";
    string body = "Race, earn money and improve your car";
    /// <summary>
    /// Hour1, Hour2 and Hour3 are delays counted from scheduling time. Notify builds
    /// TimeSpan(hours, 0, 0) from them, so 96 becomes four days and 333 becomes thirteen days and
    /// twenty-one hours.
    /// </summary>
    int Hour1 = 24;

    int id2 = 17298;
    string title2 = "Time to improve your car";
    string body2 = "Your lovely vintage garage is waiting for you";
    int Hour2 = 96;

    int id3 = 172978;
    string title3 = "Time to improve your car";
    string body3 = "Your lovely vintage garage is waiting for you";
    int Hour3 = 333;

    // Use this for initialization
    void Start()
    {
        // The PlayerPrefs reads come first. isThisFirstRun must store the starting health before
        // GetCurrentDamage reads it, and GetRaceResults must fill the best times and unlock flags
        // before CareerSectionElements uses them.
        isThisFirstRun();
        GetTotalMoney();
        GetCurrentDamage();
        GetCurrentMaxCarHealth();
        GetRaceResults();

        // GameObject.Find returns only active objects, so LockPanel and the other objects looked
        // up here must be active when the scene starts. LockPanel is hidden right after it is
        // found, and the race methods show it again.
        LockPanel = GameObject.Find("LockPanel");
        LockPanel.SetActive(false);

        MoneyTv = GameObject.Find("MoneyTv").GetComponent<Text>();
        RepairButton = GameObject.Find("RepairButton").GetComponent<Button>(); 
        DisableColor = new Color(1f, 1f, 1f, 0.25f);
        EnableColor = new Color(1f, 1f, 1f, 1.0f);
        HasarDumani = GameObject.Find("Hasar1").GetComponent<ParticleSystem>();
        MyMenuCanvasAnimator = GameObject.Find("MyMenuCanvas").GetComponent<Animator>();

        //CARINFO
        hpImageForeground = GameObject.Find("hpImageForeground").GetComponent<Image>();
        SpdImageForeground = GameObject.Find("SpdImageForeground").GetComponent<Image>();
        HndImageForeground = GameObject.Find("HndImageForeground").GetComponent<Image>();
        DrbImageForeground = GameObject.Find("DrbImageForeground").GetComponent<Image>();
        HpTv = GameObject.Find("HpTv").GetComponent<Text>();
        SpdTv = GameObject.Find("SpdTv").GetComponent<Text>();
        HndTv = GameObject.Find("HndTv").GetComponent<Text>();
        DrbTv = GameObject.Find("DrbTv").GetComponent<Text>();

        // Inside CareerSectionElements every lookup runs before any SetActive(false), because a
        // hidden object can no longer be found by name.
        CareerSectionElements();
        // Hasarislemleri needs RepairButton, HasarDumani and both health values, and all of them
        // are set above.
        Hasarislemleri();
        // After the 0.2 second delays, Update starts counting the money and easing the damage bar
        // every frame.
        StartCoroutine(Hesap(0.2f));
        StartCoroutine(Hesap2(0.2f));
        // GetUpgrades must run before CalculateCarStatus, which reads the loaded levels and then
        // starts the stat bar and counter animations.
        GetUpgrades();
        CalculateCarStatus();
        // Both timers run through coroutines: the reminders are scheduled after 2.75 seconds, and
        // MegaSplash.HideSplash is called after 0.75 seconds.
        TimerHandlerForNotify();
        TimerHandlerForSplashHide();
    }
    // Update is called once per frame
    void Update()
    {
        // Each call below returns at once unless its flag is set, so while nothing animates a
        // frame costs only a few boolean checks.
        ParaSay();
        ParaSac();
        UpdateCarHealthBar();
        KeyCodes();
        UpdateCarinfo();
        ParaPatlamasi();
    }
    void isThisFirstRun()
    {
        // A zero here marks the first launch. The starting health of 100 matches the maximum for
        // body level 0 in GetCurrentMaxCarHealth.
        FirstRun = PlayerPrefs.GetInt("FirstRun");
        if (FirstRun == 0)
        {
            FirstRun = 1;
            PlayerPrefs.SetInt("FirstRun", FirstRun);
            PlayerPrefs.SetFloat("CurrentCarHealth", 100);
        }
        RateMeint = PlayerPrefs.GetInt("Rate");
    }
    void GetTotalMoney()
    {
        TotalMoney = PlayerPrefs.GetInt("TotalMoney");
        // Whatever count runs next starts from the balance as saved, not from a value shown
        // earlier on screen.
        TotalPointCounter = TotalMoney;
    }
    void SetTotalMoney()
    {
        PlayerPrefs.SetInt("TotalMoney", TotalMoney);
    }
    void ParaPatlamasi()
    {
        if (MoneyBoom == true)
        {
            MoneyBoom = false;
            Vector3 mousePos = Input.mousePosition;
            // Input.mousePosition is in pixels with z = 0. Setting z to 5 makes ScreenToWorldPoint
            // return the point 5 units in front of MyCamera, and the burst is placed there.
            mousePos.z = 5F;
            mousePos = MyCamera.ScreenToWorldPoint(mousePos);
            Instantiate(DolarPatlamasi, mousePos, Quaternion.identity);

        }
    }
    void ParaSay()
    {
        if (HesapAnimasyonUp == true)
        {
            TotalMoneyCountUp();
        }
    }
    void ParaSac()
    {
        if (HesapAnimasyonDown == true)
        {
            TotalMoneyCountDown();
        }
    }
    void TotalMoneyCountUp()
    {
        TotalPointAnimTimer += Time.deltaTime;
        // Example: with a one-second duration and 0.02 second frames, ratio reaches 0.5 after 25
        // frames and the text shows half the balance. Mathf.Lerp clamps ratio above 1, so the
        // final frame shows exactly TotalPointCounter.
        float ratio = TotalPointAnimTimer / pointAnimDurationSec; //0 - 1
        TotalPointDisplayedScore = Mathf.Lerp(0, TotalPointCounter, ratio);
        int DisplayedScore = (int)TotalPointDisplayedScore;
        MoneyTv.text = BinlikAyraci(DisplayedScore);
        // The timer resets so the next count starts from zero, and the counter keeps the value now
        // on screen.
        if (ratio >= 1)
        {
            HesapAnimasyonUp = false;
            TotalPointAnimTimer = 0;
            TotalPointCounter = TotalPointDisplayedScore;
        }

    }
    void TotalMoneyCountDown()
    {
        TotalPointAnimTimer += Time.deltaTime;
        float ratio = TotalPointAnimTimer / pointAnimDurationSec; //0 - 1
        // Counts from the old balance in TotalPointCounter down to the new TotalMoney. Example: a
        // 125 repair from 1,000 shows 937 at half time and ends at 875.
        TotalPointDisplayedScore = Mathf.Lerp(TotalPointCounter, TotalMoney, ratio);
        int DisplayedScore = (int)TotalPointDisplayedScore;
        MoneyTv.text = BinlikAyraci(DisplayedScore);
        if (ratio >= 1)
        {
            HesapAnimasyonDown = false;
            TotalPointAnimTimer = 0;
            TotalPointCounter = TotalPointDisplayedScore;
        }
    }
    /// <summary>
    /// Formats with the group separator of the device's current culture and no decimals. For
    /// example, 12345 shows as 12,345 under en-US and as 12.345 under tr-TR, and zero shows as 0
    /// because of the trailing 0 in the pattern.
    /// </summary>
    string BinlikAyraci(int AyrilacakOlanSayi)
    {
        return AyrilacakOlanSayi.ToString("#,0", CultureInfo.CurrentCulture);
    }
    IEnumerator Hesap(float time) //Çok önemli gördüğünüz gibi bir korutin ile başlatıyoruz
    {
        yield return new WaitForSeconds(time);
        // This is the flag ParaSay checks, so the money text starts counting up from zero on the
        // first frame after the delay.
        HesapAnimasyonUp = true;

    }
    void GetCurrentDamage()
    {
        // Reads the value isThisFirstRun stored on first launch, or the one Tamir saved after a
        // repair.
        CurrentCarHealth = PlayerPrefs.GetFloat("CurrentCarHealth");
    }
    void GetCurrentMaxCarHealth()
    {
        KaportaUpgradeV = PlayerPrefs.GetInt("KaportaUpgrade");

        // Levels 0 to 3 give 100, 150, 200 and 300 health. Any other stored level leaves CarHealth
        // as it was.
        if (KaportaUpgradeV == 0)
        {
            CarHealth = 100;
        }
        else if (KaportaUpgradeV == 1)
        {
            CarHealth = 150;
        }
        else if (KaportaUpgradeV == 2)
        {
            CarHealth = 200;
        }
        else if (KaportaUpgradeV == 3)
        {
            CarHealth = 300;
        }

    }
    void UpdateCarHealthBar()
    {
        if (ArabaHasarihesapla == true)
        {

            // Example: 60 health out of 150 gives a target of 0.4. Each frame the fill covers
            // Time.deltaTime * 1.7 of the remaining gap, about 2.8% at 60 frames per second, so it
            // slows as it nears the target.
            CarHealtRate = CurrentCarHealth / CarHealth;
            CarHealthBar.fillAmount = Mathf.Lerp(CarHealthBar.fillAmount, CarHealtRate, Time.deltaTime * 1.7f);
            // Updates stop once the fill, rounded to two decimals, compares equal to the target.
            // The fill is then snapped to that rounded value.
            float RoundedPoint = Mathf.Round(CarHealthBar.fillAmount * 100f) / 100f;
            if (RoundedPoint == CarHealtRate)
            {
                ArabaHasarihesapla = false;
                CarHealthBar.fillAmount = RoundedPoint;
            }
        }
    }
    void Hasarislemleri()
    {
        // Any missing health turns on the smoke and enables repair. HasarDumaniFonksiyonu then
        // chooses the smoke size.
        if (CurrentCarHealth < CarHealth)
        {
            HasarDumani.Play();
            HasarDumaniFonksiyonu();
            RepairButton.GetComponent<Image>().color = EnableColor;
            RepairisNeeded = true;
        }
        else
        {
            RepairButton.GetComponent<Image>().color = DisableColor;
            RepairisNeeded = false;
        }
    }
    void HasarDumaniFonksiyonu()
    {
        // These checks are not exclusive and run in order, so the lowest threshold crossed sets
        // the final size. Example: 70 of 200 health is below 160, 120 and 80, so the size ends at
        // 3, while 150 of 200 gets size 1. Health of 80% or more keeps the particle system's own
        // start size.
        if (CurrentCarHealth < (CarHealth * 0.8f))
        {
            HasarDumani.Play();
            HasarDumani.startSize = 1;
        }
        if (CurrentCarHealth < (CarHealth * 0.6f))
        {
            HasarDumani.startSize = 2;
        }
        if (CurrentCarHealth < (CarHealth * 0.4f))
        {
            HasarDumani.startSize = 3;
        }
    }
    IEnumerator Hesap2(float time) //Çok önemli gördüğünüz gibi bir korutin ile başlatıyoruz
    {
        yield return new WaitForSeconds(time);
        // Starts the health bar easing from whatever fill the bar has in the scene toward the
        // saved health ratio.
        ArabaHasarihesapla = true;

    }
    public void Tamir()
    {
        if (RepairisNeeded == true)
        {
            // Reloads the balance from PlayerPrefs. This also resets TotalPointCounter, so the
            // count down below starts from the saved amount.
            GetTotalMoney();
            // The price is truncated to an int before it is taken from the money. A balance below
            // the price plays Negative and leaves the car as it is.
            int intTamirParasi = (int)TamirUcreti();
            if (TotalMoney < intTamirParasi)
            {
                GetComponent<AudioSource>().PlayOneShot(Negative);
                return;
            }
            // After payment the car is back at full health. The flags below start the burst, the
            // money count down and the health bar animation, and the button stays dim until
            // Hasarislemleri finds damage again.
            TotalMoney = TotalMoney - intTamirParasi;
            CurrentCarHealth = CarHealth;
            GetComponent<AudioSource>().PlayOneShot(Purchased);
            MoneyBoom = true;
            HesapAnimasyonDown = true;
            ArabaHasarihesapla = true;
            HasarDumani.Stop();
            RepairButton.GetComponent<Image>().color = DisableColor;
            RepairisNeeded = false;
            // The new balance and the full health are written together, so a later GetTotalMoney
            // or GetCurrentDamage sees the repaired state.
            SetTotalMoney();
            PlayerPrefs.SetFloat("CurrentCarHealth", CurrentCarHealth);
        }

    }
    float TamirUcreti()
    {
        // The higher of the engine and Fites levels picks the base price: 3 gives 1000, 2 gives
        // 500, 1 gives 250, and 0 or any other value gives 150.
        if ((EngineUpgradeV == 3) || (FitesUpgradeV == 3))
        {
            TamirParasi = 1000;
        }
        else if ((EngineUpgradeV == 2) || (FitesUpgradeV == 2))
        {
            TamirParasi = 500;
        }
        else if ((EngineUpgradeV == 1) || (FitesUpgradeV == 1))
        {
            TamirParasi = 250;
        }
        else
        {
            TamirParasi = 150;
        }

        // The base is then scaled by remaining health: full price below 30%, 0.7 below 50%, 0.5
        // below 70%, otherwise 0.2. Example: engine level 1 with 80 of 150 health (about 53%)
        // gives 250 * 0.5 = 125, which Tamir truncates to an int.
        if (CurrentCarHealth < (CarHealth * 0.3f))
        {
            TamirParasi = TamirParasi * 1;
        }
        else if (CurrentCarHealth < CarHealth * 0.5f)
        {
            TamirParasi = TamirParasi * 0.7f;
        }
        else if (CurrentCarHealth < CarHealth * 0.7f)
        {
            TamirParasi = TamirParasi * 0.5f;
        }
        else
        {
            TamirParasi = TamirParasi * 0.2f;
        }

        return TamirParasi;
    }
    public void EngineButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            // Setting the bool and clearing it 0.01 seconds later through MakeBoolFalse leaves the
            // parameter true only briefly, so it is not still set afterward. Gear, Tires and
            // Protective use the same pulse.
            MyMenuCanvasAnimator.SetBool("Engine", true);
            StartCoroutine(MakeBoolFalse(0.01f, "Engine"));
        }
    }
    public void GearButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            MyMenuCanvasAnimator.SetBool("Gear", true);
            StartCoroutine(MakeBoolFalse(0.01f, "Gear"));
        }
    }
    public void TiresButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            MyMenuCanvasAnimator.SetBool("Tires", true);
            StartCoroutine(MakeBoolFalse(0.01f, "Tires"));
        }
    }
    public void ProtectiveButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            MyMenuCanvasAnimator.SetBool("Protective", true);
            StartCoroutine(MakeBoolFalse(0.01f, "Protective"));
        }
    }
    IEnumerator MakeBoolFalse(float time, string State) //Çok önemli gördüğünüz gibi bir korutin ile başlatıyoruz
    {
        yield return new WaitForSeconds(time);
        MyMenuCanvasAnimator.SetBool(State, false);
    }
    public void CareerButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            Zemin = false;
            // Unlike the pulsed parameters, "Career" stays true until CareerBack or Escape clears
            // it, and KeyCodes reads it back to find which panel is open.
            MyMenuCanvasAnimator.SetBool("Career", true);
        }
    }
    public void QuickRaceButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            // Loads build index 1 right away, without the delay, LockPanel or RaceProperties call
            // that the race methods use.
            SceneManager.LoadScene(1);  //QuickRace sahnesini bu sistemle çalıştırıyorum
        }
    }
    public void ShopButton()
    {
        {
            GetComponent<AudioSource>().PlayOneShot(SofClick);
            Zemin = false;
            MyMenuCanvasAnimator.SetBool("ShopButton", true);
            // Empties the four stat bars, so when the shop closes CalculateCarStatus animates them
            // up from zero with the levels read at that time.
            CarStatusSifirla();
        }
    }
    void KeyCodes()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the main view, Escape shows the rating prompt while RateMeint is 0 and quits once
            // it is 1. Elsewhere it closes whichever of the shop or career panels is open and
            // reloads upgrades, as ShopBack and CareerBack do.
            if ((Zemin == true) && (RateMeint == 0))
            {
                BackPressed();
            }                
            else if ((Zemin == true) && (RateMeint == 1))
            {
                Application.Quit();
            }
            else if (MyMenuCanvasAnimator.GetBool("ShopButton") == true)
            {
                MyMenuCanvasAnimator.SetBool("ShopButton", false);
                Zemin = true;
                GetUpgrades();
                CalculateCarStatus();
            }
            else if (MyMenuCanvasAnimator.GetBool("Career") == true)
            {
                MyMenuCanvasAnimator.SetBool("Career", false);
                Zemin = true;
                GetUpgrades();
                CalculateCarStatus();
            }
        }
    }
    public void ShopBack()
    {
        // Same steps as the matching Escape path in KeyCodes, plus a click sound. The levels are
        // reread from PlayerPrefs, so any values saved in the meantime show up in the bars.
        GetComponent<AudioSource>().PlayOneShot(SofClick);
        MyMenuCanvasAnimator.SetBool("ShopButton", false);
        Zemin = true;
        GetUpgrades();
        CalculateCarStatus();
    }
    public void CareerBack()
    {
        GetComponent<AudioSource>().PlayOneShot(SofClick);
        MyMenuCanvasAnimator.SetBool("Career", false);
        Zemin = true;
        GetUpgrades();
        CalculateCarStatus();
    }
    void UpdateCarinfo()
    {
        if (CarinfoHPhesapla == true)
        {

            // Each of the four blocks eases one bar the same way as UpdateCarHealthBar. Example:
            // engine level 0 gives 300 / 1000 = 0.3, so the HP bar moves toward 30% full.
            CarHPRate = CurrentCarinfoHP / CarinfoMaxHP;
            hpImageForeground.fillAmount = Mathf.Lerp(hpImageForeground.fillAmount, CarHPRate, Time.deltaTime * 1.7f);
            float RoundedPoint = Mathf.Round(hpImageForeground.fillAmount * 100f) / 100f;
            if (RoundedPoint == CarHPRate)
            {
                CarinfoHPhesapla = false;
                hpImageForeground.fillAmount = RoundedPoint;
            }
        }
        if (CarinfoSpdhesapla == true)
        {

            CarSpdRate = CurrentCarinfoSpd / CarinfoMaxSpd;
            SpdImageForeground.fillAmount = Mathf.Lerp(SpdImageForeground.fillAmount, CarSpdRate, Time.deltaTime * 1.7f);
            float RoundedPoint = Mathf.Round(SpdImageForeground.fillAmount * 100f) / 100f;
            if (RoundedPoint == CarSpdRate)
            {

                CarinfoSpdhesapla = false;
                SpdImageForeground.fillAmount = RoundedPoint;
            }
        }
        if (CarinfoHndhesapla == true)
        {

            CarHndRate = CurrentCarinfoHnd / CarinfoMaxHnd;
            HndImageForeground.fillAmount = Mathf.Lerp(HndImageForeground.fillAmount, CarHndRate, Time.deltaTime * 1.7f);
            float RoundedPoint = Mathf.Round(HndImageForeground.fillAmount * 100f) / 100f;
            if (RoundedPoint == CarHndRate)
            {
                CarinfoHndhesapla = false;
                HndImageForeground.fillAmount = RoundedPoint;
            }
        }
        if (CarinfoDrbhesapla == true)
        {

            CarDrbRate = CurrentCarinfoDrb / CarinfoMaxDrb;
            DrbImageForeground.fillAmount = Mathf.Lerp(DrbImageForeground.fillAmount, CarDrbRate, Time.deltaTime * 1.7f);
            float RoundedPoint = Mathf.Round(DrbImageForeground.fillAmount * 100f) / 100f;
            if (RoundedPoint == CarDrbRate)
            {
                CarinfoDrbhesapla = false;
                DrbImageForeground.fillAmount = RoundedPoint;
            }
        }
        //SAYI SAYMA
        if (CarinfoHPText == true)
        {
            // The four counters run alongside the bars but finish on their own 1.7 second timers
            // rather than when the bars settle.
            TotalHPCountUp();
        }
        if (CarinfoSpdText == true)
        {
            TotalSpdCountUp();
        }
        if (CarinfoHndText == true)
        {
            TotalHndCountUp();
        }
        if (CarinfoDrbText == true)
        {
            TotalDrbCountUp();
        }
    }
    void TotalHPCountUp()
    {
        TotalHPAnimTimer += Time.deltaTime;
        // Example: HP 625 shows 312 at 0.85 seconds, half of the 1.7 second run. HP text gets a "
        // HP" suffix, speed gets " Km/h", handling a leading "%", and durability no unit.
        float ratio = TotalHPAnimTimer / HPAnimDurationSec; //0 - 1
        TotalHPDisplayedScore = Mathf.Lerp(0, TotalHPCounter, ratio);
        int DisplayedScore = (int)TotalHPDisplayedScore;
        HpTv.text = BinlikAyraci(DisplayedScore) + " HP" ;
        if (ratio >= 1)
        {
            CarinfoHPText = false;
            TotalHPAnimTimer = 0;
            TotalHPCounter = TotalHPDisplayedScore;
        }

    }
    void TotalSpdCountUp()
    {
        TotalSpdAnimTimer += Time.deltaTime;
        float ratio = TotalSpdAnimTimer / SpdAnimDurationSec; //0 - 1
        TotalSpdDisplayedScore = Mathf.Lerp(0, TotalSpdCounter, ratio);
        int DisplayedScore = (int)TotalSpdDisplayedScore;
        SpdTv.text = BinlikAyraci(DisplayedScore) + " Km/h";
        if (ratio >= 1)
        {
            CarinfoSpdText = false;
            TotalSpdAnimTimer = 0;
            TotalSpdCounter = TotalSpdDisplayedScore;
        }

    }
    void TotalHndCountUp()
    {
        TotalHndAnimTimer += Time.deltaTime;
        float ratio = TotalHndAnimTimer / HndAnimDurationSec; //0 - 1
        TotalHndDisplayedScore = Mathf.Lerp(0, TotalHndCounter, ratio);
        int DisplayedScore = (int)TotalHndDisplayedScore;
        // The percent sign goes before the number, so tires level 2 ends as "%70".
        HndTv.text = "%" + BinlikAyraci(DisplayedScore);
        if (ratio >= 1)
        {
            CarinfoHndText = false;
            TotalHndAnimTimer = 0;
            TotalHndCounter = TotalHndDisplayedScore;
        }

    }
    void TotalDrbCountUp()
    {
        TotalDrbAnimTimer += Time.deltaTime;
        float ratio = TotalDrbAnimTimer / DrbAnimDurationSec; //0 - 1
        TotalDrbDisplayedScore = Mathf.Lerp(0, TotalDrbCounter, ratio);
        int DisplayedScore = (int)TotalDrbDisplayedScore;
        DrbTv.text = BinlikAyraci(DisplayedScore);
        if (ratio >= 1)
        {
            CarinfoDrbText = false;
            TotalDrbAnimTimer = 0;
            TotalDrbCounter = TotalDrbDisplayedScore;
        }

    }
    void GetUpgrades()
    {
        // A missing key reads as 0, the lowest level, for each of the four upgrades.
        EngineUpgradeV = PlayerPrefs.GetInt("EngineUpgrade");
        FitesUpgradeV = PlayerPrefs.GetInt("FitesUpgrade");
        TiresUpgradeV = PlayerPrefs.GetInt("TiresUpgrade");
        KaportaUpgradeVforStatus = PlayerPrefs.GetInt("KaportaUpgrade");
    }

    void CalculateCarStatus()
    {
        // Each level maps to a fixed stat: engine 300, 450, 625 or 1000 HP; Fites 200, 280, 340 or
        // 420 km/h; tires 30, 55, 70 or 100 handling; body 100, 150, 200 or 300 durability. A
        // level outside 0 to 3 keeps the previous value.
        if (EngineUpgradeV == 0)
        {
            TotalHPCounter = 300;
            CurrentCarinfoHP = 300;
        }
        else if (EngineUpgradeV == 1)
        {
            TotalHPCounter = 450;
            CurrentCarinfoHP = 450;
        }
        else if (EngineUpgradeV == 2)
        {
            TotalHPCounter = 625;
            CurrentCarinfoHP = 625;
        }
        else if (EngineUpgradeV == 3)
        {
            TotalHPCounter = 1000;
            CurrentCarinfoHP = 1000;
        }
        if (FitesUpgradeV == 0)
        {
            TotalSpdCounter = 200;
            CurrentCarinfoSpd = 200;
        }
        else if (FitesUpgradeV == 1)
        {
            TotalSpdCounter = 280;
            CurrentCarinfoSpd = 280;
        }
        else if (FitesUpgradeV == 2)
        {
            TotalSpdCounter = 340;
            CurrentCarinfoSpd = 340;
        }
        else if (FitesUpgradeV == 3)
        {
            TotalSpdCounter = 420;
            CurrentCarinfoSpd = 420;
        }
        if (TiresUpgradeV == 0)
        {
            TotalHndCounter = 30;
            CurrentCarinfoHnd = 30;
        }
        else if (TiresUpgradeV == 1)
        {
            TotalHndCounter = 55;
            CurrentCarinfoHnd = 55;
        }
        else if (TiresUpgradeV == 2)
        {
            TotalHndCounter = 70;
            CurrentCarinfoHnd = 70;
        }
        else if (TiresUpgradeV == 3)
        {
            TotalHndCounter = 100;
            CurrentCarinfoHnd = 100;
        }
        if (KaportaUpgradeVforStatus == 0)
        {
            TotalDrbCounter = 100;
            CurrentCarinfoDrb = 100;

        }
        else if (KaportaUpgradeVforStatus == 1)
        {
            TotalDrbCounter = 150;
            CurrentCarinfoDrb = 150;

        }
        else if (KaportaUpgradeVforStatus == 2)
        {
            TotalDrbCounter = 200;
            CurrentCarinfoDrb = 200;

        }
        else if (KaportaUpgradeVforStatus == 3)
        {
            TotalDrbCounter = 300;
            CurrentCarinfoDrb = 300;
        }

        // Setting all eight flags restarts every bar and counter. Counters always restart from
        // zero, while bars move from their current fill, which ShopButton sets to zero.
        CarinfoHPhesapla = true;
        CarinfoSpdhesapla = true;
        CarinfoHndhesapla = true;
        CarinfoDrbhesapla = true;
        CarinfoHPText = true;
        CarinfoSpdText = true;
        CarinfoHndText = true;
        CarinfoDrbText = true;

    }
    void CarStatusSifirla()
    {
        hpImageForeground.fillAmount = 0;
        SpdImageForeground.fillAmount = 0;
        HndImageForeground.fillAmount = 0;
        DrbImageForeground.fillAmount = 0;

    }
    void GetRaceResults()
    {
        // The keys are the race number followed by "BestTime". A race never finished reads as 0.
        BestTime1 = PlayerPrefs.GetFloat("1BestTime");
        BestTime2 = PlayerPrefs.GetFloat("2BestTime");
        BestTime3 = PlayerPrefs.GetFloat("3BestTime");
        BestTime4 = PlayerPrefs.GetFloat("4BestTime");
        BestTime5 = PlayerPrefs.GetFloat("5BestTime");
        BestTime6 = PlayerPrefs.GetFloat("6BestTime");
        BestTime7 = PlayerPrefs.GetFloat("7BestTime");
        BestTime8 = PlayerPrefs.GetFloat("8BestTime");
        BestTime9 = PlayerPrefs.GetFloat("9BestTime");
        BestTime10 = PlayerPrefs.GetFloat("10BestTime");
        BestTime11 = PlayerPrefs.GetFloat("11BestTime");
        BestTime12 = PlayerPrefs.GetFloat("12BestTime");
        BestTime13 = PlayerPrefs.GetFloat("13BestTime");
        BestTime14 = PlayerPrefs.GetFloat("14BestTime");
        BestTime15 = PlayerPrefs.GetFloat("15BestTime");
        BestTime16 = PlayerPrefs.GetFloat("16BestTime");
        BestTime17 = PlayerPrefs.GetFloat("17BestTime");
        BestTime18 = PlayerPrefs.GetFloat("18BestTime");
        BestTime19 = PlayerPrefs.GetFloat("19BestTime");
        BestTime20 = PlayerPrefs.GetFloat("20BestTime");
        BestTime21 = PlayerPrefs.GetFloat("21BestTime");
        BestTime22 = PlayerPrefs.GetFloat("22BestTime");
        BestTime23 = PlayerPrefs.GetFloat("23BestTime");
        BestTime24 = PlayerPrefs.GetFloat("24BestTime");

        // Each recorded time unlocks the next race, so times for races 1 to 23 unlock races 2 to
        // 24. Race 24's own time unlocks nothing further.
        if (BestTime1 > 0)
        {
            CareerBool2 = true;
        }
        if (BestTime2 > 0)
        {
            CareerBool3 = true;
        }
        if (BestTime3 > 0)
        {
            CareerBool4 = true;
        }
        if (BestTime4 > 0)
        {
            CareerBool5 = true;
        }
        if (BestTime5 > 0)
        {
            CareerBool6 = true;
        }
        if (BestTime6 > 0)
        {
            CareerBool7 = true;
        }
        if (BestTime7 > 0)
        {
            CareerBool8 = true;
        }
        if (BestTime8 > 0)
        {
            CareerBool9 = true;
        }
        if (BestTime9 > 0)
        {
            CareerBool10 = true;
        }
        if (BestTime10 > 0)
        {
            CareerBool11 = true;
        }
        if (BestTime11 > 0)
        {
            CareerBool12 = true;
        }
        if (BestTime12 > 0)
        {
            CareerBool13 = true;
        }
        if (BestTime13 > 0)
        {
            CareerBool14 = true;
        }
        if (BestTime14 > 0)
        {
            CareerBool15 = true;
        }
        if (BestTime15 > 0)
        {
            CareerBool16 = true;
        }
        if (BestTime16 > 0)
        {
            CareerBool17 = true;
        }
        if (BestTime17 > 0)
        {
            CareerBool18 = true;
        }
        if (BestTime18 > 0)
        {
            CareerBool19 = true;
        }
        if (BestTime19 > 0)
        {
            CareerBool20 = true;
        }
        if (BestTime20 > 0)
        {
            CareerBool21 = true;
        }
        if (BestTime21 > 0)
        {
            CareerBool22 = true;
        }
        if (BestTime22 > 0)
        {
            CareerBool23 = true;
        }
        if (BestTime23 > 0)
        {
            CareerBool24 = true;
        }
    }
    void CareerSectionElements()
    {
        // All of these are looked up before any is hidden further down, since GameObject.Find does
        // not return inactive objects.
        ButtonText2 = GameObject.Find("ButtonText2");
        ButtonText3 = GameObject.Find("ButtonText3");           
        ButtonText4 = GameObject.Find("ButtonText4");
        ButtonText5 = GameObject.Find("ButtonText5");
        ButtonText6 = GameObject.Find("ButtonText6");
        ButtonText7 = GameObject.Find("ButtonText7");           
        ButtonText8 = GameObject.Find("ButtonText8");
        ButtonText9 = GameObject.Find("ButtonText9");
        ButtonText10 = GameObject.Find("ButtonText10");
        ButtonText11 = GameObject.Find("ButtonText11");         
        ButtonText12 = GameObject.Find("ButtonText12");
        ButtonText13 = GameObject.Find("ButtonText13");
        ButtonText14 = GameObject.Find("ButtonText14");
        ButtonText15 = GameObject.Find("ButtonText15");         
        ButtonText16 = GameObject.Find("ButtonText16");
        ButtonText17 = GameObject.Find("ButtonText17");
        ButtonText18 = GameObject.Find("ButtonText18");
        ButtonText19 = GameObject.Find("ButtonText19");         
        ButtonText20 = GameObject.Find("ButtonText20");
        ButtonText21 = GameObject.Find("ButtonText21");
        ButtonText22 = GameObject.Find("ButtonText22");
        ButtonText23 = GameObject.Find("ButtonText23");
        ButtonText24 = GameObject.Find("ButtonText24");

        Best1Tv = GameObject.Find("Best1Tv").GetComponent<Text>();
        Best2Tv = GameObject.Find("Best2Tv").GetComponent<Text>();
        Best3Tv = GameObject.Find("Best3Tv").GetComponent<Text>();
        Best4Tv = GameObject.Find("Best4Tv").GetComponent<Text>();
        Best5Tv = GameObject.Find("Best5Tv").GetComponent<Text>();
        Best6Tv = GameObject.Find("Best6Tv").GetComponent<Text>();
        Best7Tv = GameObject.Find("Best7Tv").GetComponent<Text>();
        Best8Tv = GameObject.Find("Best8Tv").GetComponent<Text>();
        Best9Tv = GameObject.Find("Best9Tv").GetComponent<Text>();
        Best10Tv = GameObject.Find("Best10Tv").GetComponent<Text>();
        Best11Tv = GameObject.Find("Best11Tv").GetComponent<Text>();
        Best12Tv = GameObject.Find("Best12Tv").GetComponent<Text>();
        Best13Tv = GameObject.Find("Best13Tv").GetComponent<Text>();
        Best14Tv = GameObject.Find("Best14Tv").GetComponent<Text>();
        Best15Tv = GameObject.Find("Best15Tv").GetComponent<Text>();
        Best16Tv = GameObject.Find("Best16Tv").GetComponent<Text>();
        Best17Tv = GameObject.Find("Best17Tv").GetComponent<Text>();
        Best18Tv = GameObject.Find("Best18Tv").GetComponent<Text>();
        Best19Tv = GameObject.Find("Best19Tv").GetComponent<Text>();
        Best20Tv = GameObject.Find("Best20Tv").GetComponent<Text>();
        Best21Tv = GameObject.Find("Best21Tv").GetComponent<Text>();
        Best22Tv = GameObject.Find("Best22Tv").GetComponent<Text>();
        Best23Tv = GameObject.Find("Best23Tv").GetComponent<Text>();
        Best24Tv = GameObject.Find("Best24Tv").GetComponent<Text>();

        Raceinfo2 = GameObject.Find("Raceinfo2");
        Raceinfo3 = GameObject.Find("Raceinfo3");           
        Raceinfo4 = GameObject.Find("Raceinfo4");
        Raceinfo5 = GameObject.Find("Raceinfo5");
        Raceinfo6 = GameObject.Find("Raceinfo6");
        Raceinfo7 = GameObject.Find("Raceinfo7");           
        Raceinfo8 = GameObject.Find("Raceinfo8");
        Raceinfo9 = GameObject.Find("Raceinfo9");
        Raceinfo10 = GameObject.Find("Raceinfo10");
        Raceinfo11 = GameObject.Find("Raceinfo11");         
        Raceinfo12 = GameObject.Find("Raceinfo12");
        Raceinfo13 = GameObject.Find("Raceinfo13");
        Raceinfo14 = GameObject.Find("Raceinfo14");
        Raceinfo15 = GameObject.Find("Raceinfo15");         
        Raceinfo16 = GameObject.Find("Raceinfo16");
        Raceinfo17 = GameObject.Find("Raceinfo17");
        Raceinfo18 = GameObject.Find("Raceinfo18");
        Raceinfo19 = GameObject.Find("Raceinfo19");         
        Raceinfo20 = GameObject.Find("Raceinfo20");
        Raceinfo21 = GameObject.Find("Raceinfo21");
        Raceinfo22 = GameObject.Find("Raceinfo22");
        Raceinfo23 = GameObject.Find("Raceinfo23");
        Raceinfo24 = GameObject.Find("Raceinfo24");


        //BEST TIMES
        if (BestTime1 > 0)
        {
            // A race with no time keeps whatever text its label has in the scene.
            Best1Tv.text = DakikayaCevir(BestTime1);
        }
        if (BestTime2 > 0)
        {
            Best2Tv.text = DakikayaCevir(BestTime2);
        }
        if (BestTime3 > 0)
        {
            Best3Tv.text = DakikayaCevir(BestTime3);
        }
        if (BestTime4 > 0)
        {
            Best4Tv.text = DakikayaCevir(BestTime4);
        }
        if (BestTime5 > 0)
        {
            Best5Tv.text = DakikayaCevir(BestTime5);
        }
        if (BestTime6 > 0)
        {
            Best6Tv.text = DakikayaCevir(BestTime6);
        }
        if (BestTime7 > 0)
        {
            Best7Tv.text = DakikayaCevir(BestTime7);
        }
        if (BestTime8 > 0)
        {
            Best8Tv.text = DakikayaCevir(BestTime8);
        }
        if (BestTime9 > 0)
        {
            Best9Tv.text = DakikayaCevir(BestTime9);
        }
        if (BestTime10 > 0)
        {
            Best10Tv.text = DakikayaCevir(BestTime10);
        }
        if (BestTime11 > 0)
        {
            Best11Tv.text = DakikayaCevir(BestTime11);
        }
        if (BestTime12 > 0)
        {
            Best12Tv.text = DakikayaCevir(BestTime12);
        }
        if (BestTime13 > 0)
        {
            Best13Tv.text = DakikayaCevir(BestTime13);
        }
        if (BestTime14 > 0)
        {
            Best14Tv.text = DakikayaCevir(BestTime14);
        }
        if (BestTime15 > 0)
        {
            Best15Tv.text = DakikayaCevir(BestTime15);
        }
        if (BestTime16 > 0)
        {
            Best16Tv.text = DakikayaCevir(BestTime16);
        }
        if (BestTime17 > 0)
        {
            Best17Tv.text = DakikayaCevir(BestTime17);
        }
        if (BestTime18 > 0)
        {
            Best18Tv.text = DakikayaCevir(BestTime18);
        }
        if (BestTime19 > 0)
        {
            Best19Tv.text = DakikayaCevir(BestTime19);
        }
        if (BestTime20 > 0)
        {
            Best20Tv.text = DakikayaCevir(BestTime20);
        }
        if (BestTime21 > 0)
        {
            Best21Tv.text = DakikayaCevir(BestTime21);
        }
        if (BestTime22 > 0)
        {
            Best22Tv.text = DakikayaCevir(BestTime22);
        }
        if (BestTime23 > 0)
        {
            Best23Tv.text = DakikayaCevir(BestTime23);
        }
        if (BestTime24 > 0)
        {
            Best24Tv.text = DakikayaCevir(BestTime24);
        }


        //CAREER LOCKED AND UNLOCKED
        if (CareerBool2 == false)
        {
            // A locked race hides its info object and an unlocked one hides its button text, so
            // exactly one of each pair stays active.
            Raceinfo2.SetActive(false);
        }
        else
        {
            ButtonText2.SetActive(false);
        }
        if (CareerBool3 == false)
        {
            Raceinfo3.SetActive(false);
        }
        else
        {
            ButtonText3.SetActive(false);
        }
        if (CareerBool4 == false)
        {
            Raceinfo4.SetActive(false);
        }
        else
        {
            ButtonText4.SetActive(false);
        }
        if (CareerBool5 == false)
        {
            Raceinfo5.SetActive(false);
        }
        else
        {
            ButtonText5.SetActive(false);
        }
        if (CareerBool6 == false)
        {
            Raceinfo6.SetActive(false);
        }
        else
        {
            ButtonText6.SetActive(false);
        }
        if (CareerBool7 == false)
        {
            Raceinfo7.SetActive(false);
        }
        else
        {
            ButtonText7.SetActive(false);
        }
        if (CareerBool8 == false)
        {
            Raceinfo8.SetActive(false);
        }
        else
        {
            ButtonText8.SetActive(false);
        }
        if (CareerBool9 == false)
        {
            Raceinfo9.SetActive(false);
        }
        else
        {
            ButtonText9.SetActive(false);
        }
        if (CareerBool10 == false)
        {
            Raceinfo10.SetActive(false);
        }
        else
        {
            ButtonText10.SetActive(false);
        }
        if (CareerBool11 == false)
        {
            Raceinfo11.SetActive(false);
        }
        else
        {
            ButtonText11.SetActive(false);
        }
        if (CareerBool12 == false)
        {
            Raceinfo12.SetActive(false);
        }
        else
        {
            ButtonText12.SetActive(false);
        }
        if (CareerBool13 == false)
        {
            Raceinfo13.SetActive(false);
        }
        else
        {
            ButtonText13.SetActive(false);
        }
        if (CareerBool14 == false)
        {
            Raceinfo14.SetActive(false);
        }
        else
        {
            ButtonText14.SetActive(false);
        }
        if (CareerBool15 == false)
        {
            Raceinfo15.SetActive(false);
        }
        else
        {
            ButtonText15.SetActive(false);
        }
        if (CareerBool16 == false)
        {
            Raceinfo16.SetActive(false);
        }
        else
        {
            ButtonText16.SetActive(false);
        }
        if (CareerBool17 == false)
        {
            Raceinfo17.SetActive(false);
        }
        else
        {
            ButtonText17.SetActive(false);
        }
        if (CareerBool18 == false)
        {
            Raceinfo18.SetActive(false);
        }
        else
        {
            ButtonText18.SetActive(false);
        }
        if (CareerBool19 == false)
        {
            Raceinfo19.SetActive(false);
        }
        else
        {
            ButtonText19.SetActive(false);
        }
        if (CareerBool20 == false)
        {
            Raceinfo20.SetActive(false);
        }
        else
        {
            ButtonText20.SetActive(false);
        }
        if (CareerBool21 == false)
        {
            Raceinfo21.SetActive(false);
        }
        else
        {
            ButtonText21.SetActive(false);
        }
        if (CareerBool22 == false)
        {
            Raceinfo22.SetActive(false);
        }
        else
        {
            ButtonText22.SetActive(false);
        }
        if (CareerBool23 == false)
        {
            Raceinfo23.SetActive(false);
        }
        else
        {
            ButtonText23.SetActive(false);
        }
        if (CareerBool24 == false)
        {
            Raceinfo24.SetActive(false);
        }
        else
        {
            ButtonText24.SetActive(false);
        }
    }
    string DakikayaCevir(float CurrentBestTime)
    {

        // The cast applies before the division and the remainder, so fractions of a second are
        // dropped first. Example: 125.7 becomes 125, which gives 2 minutes and 5 seconds and the
        // text "02 : 05". Times of 100 minutes or more show three minute digits.
        int intMinutes = (int)CurrentBestTime / 60;
        int intSeconds = (int)CurrentBestTime % 60;

        string BestMinutes = intMinutes.ToString();
        string BestSeconds = intSeconds.ToString();

        if (intMinutes < 10)
        {
            BestMinutes = "0" + BestMinutes;
        }
        if (intSeconds < 10)
        {
            BestSeconds = "0" + BestSeconds;
        }
        return BestMinutes + " : " + BestSeconds;
    }
    void RaceProperties(int WhichLevelisThis, float TotalTime, int LapCount, int WinPrize, int TimePrize)
    {
        // Each call overwrites the previous race's settings under fixed keys, just before the
        // scene load. The level number is 1 to 24 for career races and 100 to 102 for quick races.
        PlayerPrefs.SetInt("WhichLevelisThis", WhichLevelisThis);
        PlayerPrefs.SetFloat("Time", TotalTime);
        PlayerPrefs.SetInt("LapCount", LapCount);
        PlayerPrefs.SetInt("WinPrize", WinPrize);
        PlayerPrefs.SetInt("TimePrize", TimePrize);
    }
    public void Race1()
    {
        // No unlock check here, so the first career race is always available. LockPanel stays
        // shown during the 1.7 second wait before the scene loads.
        LockPanel.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(EngineStart);
        RaceProperties(1, 120, 1, 100, 2);
        StartCoroutine(SahneDegistir(1.7f, 1));

    }
    public void Race2()
    {
        // A locked race only plays the Negative sound. The scene index passed to SahneDegistir is
        // set per race and does not follow the race number; Race6, for example, loads build index
        // 1.
        if (CareerBool2 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(2, 140, 1, 150, 2);
            StartCoroutine(SahneDegistir(1.7f, 2));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race3()
    {
        if (CareerBool3 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(3, 150, 1, 200, 5);
            StartCoroutine(SahneDegistir(1.7f, 3));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race4()
    {
        if (CareerBool4 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(4, 140, 1, 200, 7);
            StartCoroutine(SahneDegistir(1.7f, 4));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race5()
    {
        if (CareerBool5 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(5, 90, 1, 250, 7);
            StartCoroutine(SahneDegistir(1.7f, 5));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race6()
    {
        if (CareerBool6 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(6, 70, 1, 250, 10);
            StartCoroutine(SahneDegistir(1.7f, 1));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race7()
    {
        if (CareerBool7 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(7, 110, 1, 250, 15);
            StartCoroutine(SahneDegistir(1.7f, 3));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race8()
    {
        if (CareerBool8 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(8, 70, 1, 250, 15);
            StartCoroutine(SahneDegistir(1.7f, 1));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race9()
    {
        if (CareerBool9 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(9, 160, 1, 300, 20);
            StartCoroutine(SahneDegistir(1.7f, 5));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race10()
    {
        if (CareerBool10 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(10, 70, 1, 300, 20);
            StartCoroutine(SahneDegistir(1.7f, 2));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race11()
    {
        if (CareerBool11 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(11, 100, 1, 300, 27);
            StartCoroutine(SahneDegistir(1.7f, 4));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race12()
    {
        if (CareerBool12 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(12, 90, 1, 400, 27);
            StartCoroutine(SahneDegistir(1.7f, 3));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race13()
    {
        if (CareerBool13 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(13, 100, 2, 400, 30);
            StartCoroutine(SahneDegistir(1.7f, 2));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race14()
    {
        if (CareerBool14 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(14, 80, 2, 400, 30);
            StartCoroutine(SahneDegistir(1.7f, 5));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race15()
    {
        if (CareerBool15 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(15, 160, 1, 500, 35);
            StartCoroutine(SahneDegistir(1.7f, 6));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race16()
    {
        if (CareerBool16 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(16, 90, 2, 500, 35);
            StartCoroutine(SahneDegistir(1.7f, 1));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race17()
    {
        if (CareerBool17 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(17, 150, 1, 500, 37);
            StartCoroutine(SahneDegistir(1.7f, 6));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race18()
    {
        if (CareerBool18 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(18, 160, 2, 500, 37);
            StartCoroutine(SahneDegistir(1.7f, 4));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race19()
    {
        if (CareerBool19 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(19, 120, 3, 700, 40);
            StartCoroutine(SahneDegistir(1.7f, 5));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race20()
    {
        if (CareerBool20 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(20, 140, 3, 700, 40);
            StartCoroutine(SahneDegistir(1.7f, 2));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race21()
    {
        if (CareerBool21 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(21, 140, 1, 700, 50);
            StartCoroutine(SahneDegistir(1.7f, 6));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race22()
    {
        if (CareerBool22 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(22, 240, 3, 700, 50);
            StartCoroutine(SahneDegistir(1.7f, 4));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race23()
    {
        if (CareerBool23 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(23, 180, 4, 1000, 80);
            StartCoroutine(SahneDegistir(1.7f, 1));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void Race24()
    {
        if (CareerBool24 == true)
        {
            LockPanel.SetActive(true);
            GetComponent<AudioSource>().PlayOneShot(EngineStart);
            RaceProperties(24, 200, 4, 5000, 100);
            StartCoroutine(SahneDegistir(1.7f, 5));
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(Negative);
        }
    }
    public void QuickRace()
    {
        // The integer overload of Random.Range excludes its upper bound, so whatPrize is 0 to 99.
        // The bands therefore cover 36, 20, 20, 10, 10 and 4 values, which gives chances of 36%,
        // 20%, 20%, 10%, 10% and 4%.
        int whatPrize = UnityEngine.Random.Range(0, 100);
        if (whatPrize <= 35)
        {
            QuickRacePrize = 100;
            QuickTimePrize = 2;
        }
        else if ((whatPrize > 35) && (whatPrize <= 55))
        {
            QuickRacePrize = 200;
            QuickTimePrize = 4;
        }
        else if ((whatPrize > 55) && (whatPrize <= 75))
        {
            QuickRacePrize = 250;
            QuickTimePrize = 6;
        }
        else if ((whatPrize > 75) && (whatPrize <= 85))
        {
            QuickRacePrize = 300;
            QuickTimePrize = 8;
        }
        else if ((whatPrize > 85) && (whatPrize <= 95))
        {
            QuickRacePrize = 350;
            QuickTimePrize = 10;
        }
        else if ((whatPrize > 95) && (whatPrize <= 100))
        {
            QuickRacePrize = 500;
            QuickTimePrize = 50;
        }


        //Distance Roll
        int intRandomCounter = UnityEngine.Random.Range(1, 4);  //1 eşittir 120 sn race hassaslaştırır
        // Range(1, 4) returns 1, 2 or 3 with equal chance, choosing one of three fixed setups with
        // level ids 100 to 102.
        if (intRandomCounter == 1)
        {
            QRace1();
        }
        else if (intRandomCounter == 2)
        {
            QRace2();
        }
        else
        {
            QRace3();
        }
    }
    void QRace1()
    {
        LockPanel.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(EngineStart);
        // The three QRace methods share the rolled prizes and differ only in level id, time value
        // and scene index.
        RaceProperties(100, 120, 1, QuickRacePrize, QuickTimePrize);
        StartCoroutine(SahneDegistir(1.7f, 1));        
    }
    void QRace2()
    {
        LockPanel.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(EngineStart);
        RaceProperties(101, 140, 1, QuickRacePrize, QuickTimePrize);
        StartCoroutine(SahneDegistir(1.7f, 2));
    }
    void QRace3()
    {
        LockPanel.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(EngineStart);
        RaceProperties(102, 90, 1, QuickRacePrize, QuickTimePrize);
        StartCoroutine(SahneDegistir(1.7f, 5));
    }
    IEnumerator SahneDegistir(float time, int Scene)
    {
        // The delay lets the EngineStart sound play before LoadScene switches scenes.
        yield return new WaitForSeconds(time);
        SceneManager.LoadScene(Scene);
    }
    void Notify(int CurrentHour, int Currentid, string CurrentTitle, string CurrentBody)
    {
        // CurrentHour becomes a whole-hour delay. The builder sets auto cancel, a large icon and a
        // sound by resource name before the notification is scheduled through
        // AndroidNotifications.
        TimeSpan timeSpan = new TimeSpan(CurrentHour, 0, 0);
        NotificationBuilder builder = new NotificationBuilder(Currentid, CurrentTitle, CurrentBody);
        builder.setDelay(timeSpan).setAutoCancel(true).setLargeIcon("hdpintfy").setSound("ntfsound");
        AndroidNotifications.scheduleNotification(builder.build());
    }
    void TimerHandlerForNotify()
    {
        // Runs on every Start of this scene, so each visit to the garage schedules the three
        // reminders again with the same ids.
        StartCoroutine(WaitThenDoThingsNtf(2.75f));
    }
    IEnumerator WaitThenDoThingsNtf(float time)
    {
        yield return new WaitForSeconds(time);
        Notify(Hour1, id, title, body);
        Notify(Hour2, id2, title2, body2);
        Notify(Hour3, id3, title3, body3);
    }
    void TimerHandlerForSplashHide()
    {
        StartCoroutine(WaitThenDoThings(0.75f));
    }
    IEnumerator WaitThenDoThings(float time) //Çok önemli gördüğünüz gibi bir korutin ile başlatıyoruz
    {
        yield return new WaitForSeconds(time);
        MegaSplash.HideSplash();
    }
    void BackPressed()
    {
        // Reached only through Escape on the main view while RateMeint is 0.
        MyMenuCanvasAnimator.SetTrigger("RateMe");
    }
    public void RateMe()
    {
        // Saving "Rate" as 1 first means later launches quit on Escape instead of prompting. The
        // 0.1 second wait gives OpenURL time to open the market link before the app quits.
        PlayerPrefs.SetInt("Rate", 1);
        Application.OpenURL("market://details?id=com.example.garageracer");
        StartCoroutine(CloseAfterOpenMarket(0.1f));
    }
    IEnumerator CloseAfterOpenMarket(float time) //Çok önemli gördüğünüz gibi bir korutin ile başlatıyoruz
    {
        yield return new WaitForSeconds(time);
        Application.Quit();
    }   
    public void DontAskAgain()
    {
        PlayerPrefs.SetInt("Rate", 1);
        // Stores the same flag as RateMe and quits after 0.05 seconds without opening any link.
        StartCoroutine(CloseAfterOpenMarket(0.05f));
    }
    public void Later()
    {
        // Quits without saving "Rate", so the prompt appears again on Escape in a later session.
        Application.Quit();
    }

}
