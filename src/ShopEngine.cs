/*
 * Runs an upgrade shop screen for four car part categories, each with three tiers that must be
 * bought in order. Start loads the saved tier levels and money balance from PlayerPrefs, looks up
 * every shelf image and price label by scene object name, then lays out the shelves from those
 * levels. Each Buy method re-reads the saved balance, checks the tier order and the price, then
 * saves the new level and balance and redraws the shelves. A successful purchase also sets two
 * flags that Update consumes. One spawns a dollar burst at the pointer once; the other animates
 * the money label down from the old balance to the new one over one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

/// <summary>
/// The stored state lives in PlayerPrefs under EngineUpgrade, FitesUpgrade, TiresUpgrade,
/// KaportaUpgrade and TotalMoney. The level fields are loaded once in Start and then kept in step
/// by the Buy methods, while the balance is re-read before every purchase.
/// </summary>
public class ShopEngine : MonoBehaviour
{
    //Bunu hem dollar hem kilit hemde sold out için kullanıyorum.
    public Sprite Price;
    /// <summary>
    /// Used on tiers two or more steps above the current level; such tags are set upright at angle
    /// 0 and their price text is hidden.
    /// </summary>
    public Sprite Lock;
    /// <summary>
    /// Used on every tier at or below the current level; such tags keep their tilt and hide their
    /// price text.
    /// </summary>
    public Sprite SoldOut;

    //Burada kullanacagmiz Image ve textler
    Image EnginePrice1, EnginePrice2, EnginePrice3, GearPrice1, GearPrice2, GearPrice3,
    TiresPrice1, TiresPrice2, TiresPrice3, ProtectivePrice1, ProtectivePrice2, ProtectivePrice3;

    /// <summary>
    /// Each price label is the child Text of the matching price tag object; MoneyTv is a separate
    /// label that shows the animated balance.
    /// </summary>
    Text EnginePrice1Text, EnginePrice2Text, EnginePrice3Text,
    MoneyTv, GearPrice1Text, GearPrice2Text, GearPrice3Text, TiresPrice1Text, TiresPrice2Text,
     TiresPrice3Text, ProtectivePrice1Text, ProtectivePrice2Text, ProtectivePrice3Text;

    /// <summary>
    /// Item pictures per tier, tinted with OrjinalRenk when bought or next for sale and with
    /// UnAvailableColor while still locked.
    /// </summary>
    Image Engine1, Engine2, Engine3,
    Gear1, Gear2, Gear3,
    Tires1, Tires2, Tires3,
    Protective1, Protective2, Protective3;

    //Kilitli olanlar baska renk gorunuyor
    Color OrjinalRenk, UnAvailableColor;
    /// <summary>
    /// Taken from this same GameObject in Start, so the shop object needs its own AudioSource for
    /// the purchase and refusal sounds.
    /// </summary>
    AudioSource ShopAudio;
    //Burada ses dosyalarimizi girelim
    public AudioClip Positive, Negative, Purchased;
    //Yukseltme seviyeleri
    int EngineUpgradeV, FitesUpgradeV, TiresUpgradeV, KaportaUpgradeV;

    //Para patlamasi
    public Camera MyCamera;
    /// <summary>
    /// Prefab spawned under the pointer after each successful purchase; see ParaPatlamasi.
    /// </summary>
    public GameObject DolarPatlamasi;
    /// <summary>
    /// Set by a successful Buy call and cleared by ParaPatlamasi in the next Update, so each
    /// purchase spawns exactly one burst.
    /// </summary>
    bool MoneyBoom;

    //Toplam Para Artimi
    int TotalMoney;
    /// <summary>
    /// Length of the balance animation in seconds; the lerp fraction is elapsed time divided by
    /// this, so with 1.0 the fraction equals the seconds elapsed.
    /// </summary>
    float pointAnimDurationSec = 1.0f;
    /// <summary>
    /// Seconds elapsed in the current balance animation, reset to 0 when the fraction reaches 1.
    /// </summary>
    float TotalPointAnimTimer;
    /// <summary>
    /// Start value of the count-down lerp. GetTotalMoney sets it to the stored balance before a
    /// purchase subtracts the price, and the end of an animation sets it to the final shown value.
    /// </summary>
    float TotalPointCounter;
    /// <summary>
    /// Unrounded value the label shows this frame; it is truncated to int before formatting.
    /// </summary>
    float TotalPointDisplayedScore;
    /// <summary>
    /// Drives TotalMoneyCountUp when true; within this class it is set only by the Hesap coroutine
    /// and cleared when that count-up finishes.
    /// </summary>
    bool HesapAnimasyonUp;
    /// <summary>
    /// Set by every successful Buy method; ParaSac runs TotalMoneyCountDown each frame while it
    /// stays true.
    /// </summary>
    bool HesapAnimasyonDown;

    /// <summary>
    /// Order matters here: the saved levels, both colors and every Find must be in place before
    /// DukkanRaflariniYerlestir, which reads all of them. GameObject.Find only returns active
    /// objects, so each named shelf object must be active when the scene starts.
    /// </summary>
    void Start()
    {              
        GetUpgrades();
        // Also seeds TotalPointCounter with the stored balance, the start point for the first
        // count-down.
        GetTotalMoney();

        // Gray tint for items that are bought or for sale; channels are 0 to 1 floats, so 0.455 is
        // about 116 of 255.
        OrjinalRenk = new Color(0.455f, 0.455f, 0.455f, 1);
        // Reddish tint, with a strong red channel and weak green and blue, for tiers that cannot
        // be bought yet.
        UnAvailableColor = new Color(0.667f, 0.169f, 0.169f, 1);

        //Engine Rafları
        Engine1 = GameObject.Find("Engine1").GetComponent<Image>();
        // Each shelf has three item images and three price tags. A tag's label is the first Text
        // found by GetComponentInChildren, which also checks the tag object itself.
        Engine2 = GameObject.Find("Engine2").GetComponent<Image>();
        Engine3 = GameObject.Find("Engine3").GetComponent<Image>();
        EnginePrice1 = GameObject.Find("EnginePrice1").GetComponent<Image>();
        EnginePrice1Text = GameObject.Find("EnginePrice1").GetComponentInChildren<Text>();
        EnginePrice2 = GameObject.Find("EnginePrice2").GetComponent<Image>();
        EnginePrice2Text = GameObject.Find("EnginePrice2").GetComponentInChildren<Text>();
        EnginePrice3 = GameObject.Find("EnginePrice3").GetComponent<Image>();
        EnginePrice3Text = GameObject.Find("EnginePrice3").GetComponentInChildren<Text>();

        //Gear Rafları
        Gear1 = GameObject.Find("Gear1").GetComponent<Image>();
        Gear2 = GameObject.Find("Gear2").GetComponent<Image>();
        Gear3 = GameObject.Find("Gear3").GetComponent<Image>();
        GearPrice1 = GameObject.Find("GearPrice1").GetComponent<Image>();
        GearPrice1Text = GameObject.Find("GearPrice1").GetComponentInChildren<Text>();
        GearPrice2 = GameObject.Find("GearPrice2").GetComponent<Image>();
        GearPrice2Text = GameObject.Find("GearPrice2").GetComponentInChildren<Text>();
        GearPrice3 = GameObject.Find("GearPrice3").GetComponent<Image>();
        GearPrice3Text = GameObject.Find("GearPrice3").GetComponentInChildren<Text>();

        //Tires Rafları
        Tires1 = GameObject.Find("Tires1").GetComponent<Image>();
        Tires2 = GameObject.Find("Tires2").GetComponent<Image>();
        Tires3 = GameObject.Find("Tires3").GetComponent<Image>();
        TiresPrice1 = GameObject.Find("TiresPrice1").GetComponent<Image>();
        TiresPrice1Text = GameObject.Find("TiresPrice1").GetComponentInChildren<Text>();
        TiresPrice2 = GameObject.Find("TiresPrice2").GetComponent<Image>();
        TiresPrice2Text = GameObject.Find("TiresPrice2").GetComponentInChildren<Text>();
        TiresPrice3 = GameObject.Find("TiresPrice3").GetComponent<Image>();
        TiresPrice3Text = GameObject.Find("TiresPrice3").GetComponentInChildren<Text>();

        //Protective Rafları
        Protective1 = GameObject.Find("Protective1").GetComponent<Image>();
        Protective2 = GameObject.Find("Protective2").GetComponent<Image>();
        Protective3 = GameObject.Find("Protective3").GetComponent<Image>();
        ProtectivePrice1 = GameObject.Find("ProtectivePrice1").GetComponent<Image>();
        ProtectivePrice1Text = GameObject.Find("ProtectivePrice1").GetComponentInChildren<Text>();
        ProtectivePrice2 = GameObject.Find("ProtectivePrice2").GetComponent<Image>();
        ProtectivePrice2Text = GameObject.Find("ProtectivePrice2").GetComponentInChildren<Text>();
        ProtectivePrice3 = GameObject.Find("ProtectivePrice3").GetComponent<Image>();
        ProtectivePrice3Text = GameObject.Find("ProtectivePrice3").GetComponentInChildren<Text>();

        ShopAudio = GetComponent<AudioSource>();
        // MoneyTv is not written here; it first changes when a purchase starts the count-down
        // animation.
        MoneyTv = GameObject.Find("MoneyTv").GetComponent<Text>();

        // Runs last because it writes to every image and label found above.
        DukkanRaflariniYerlestir();
    }

    /// <summary>
    /// Each frame advances any running balance count-down and spawns at most one pending dollar
    /// burst.
    /// </summary>
    void Update()
    {
        ParaSac();
        ParaPatlamasi();
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts every category at
    /// level 0, with tier 1 for sale.
    /// </summary>
    void GetUpgrades()
    {
        EngineUpgradeV = PlayerPrefs.GetInt("EngineUpgrade");
        FitesUpgradeV = PlayerPrefs.GetInt("FitesUpgrade");
        TiresUpgradeV = PlayerPrefs.GetInt("TiresUpgrade");
        KaportaUpgradeV = PlayerPrefs.GetInt("KaportaUpgrade");
    }

    /// <summary>
    /// Spawns the burst where the player clicked. The screen position gets z = 5, which
    /// ScreenToWorldPoint treats as distance from MyCamera, so the prefab appears five units in
    /// front of that camera under the pointer.
    /// </summary>
    void ParaPatlamasi()
    {
        if (MoneyBoom)
        {
            // Cleared before spawning so the burst is created once per purchase, not on every
            // frame.
            MoneyBoom = false;
            Vector3 mousePos = Input.mousePosition;
            mousePos.z = 5.0f;
            mousePos = MyCamera.ScreenToWorldPoint(mousePos);
            Instantiate(DolarPatlamasi, mousePos, Quaternion.identity);
        }
    }

    /// <summary>
    /// Redraws all four categories from their level fields. For a level L in 0 to 3, tiers 1 to L
    /// show SoldOut, and tier L+1 shows Price with its text visible. Higher tiers show Lock with an
    /// upright tag and a red-tinted item. Tilted tags use fixed angles of 19, 27 and 23 degrees for
    /// tiers 1, 2 and 3. A level outside 0 to 3 matches no branch and leaves that category as it
    /// was.
    /// </summary>
    void DukkanRaflariniYerlestir()
    {
        if (EngineUpgradeV == 3)
        {
            // Level 3: every tier is bought, so all three tags show SoldOut, all are tilted, and
            // every item uses the normal tint.
            EnginePrice3.sprite = SoldOut; EnginePrice2.sprite = SoldOut; EnginePrice1.sprite = SoldOut;
            // SetNativeSize makes each tag rect match whichever sprite was just assigned.
            EnginePrice3.SetNativeSize(); EnginePrice2.SetNativeSize(); EnginePrice1.SetNativeSize();

            EnginePrice3Text.enabled = false; EnginePrice2Text.enabled = false; EnginePrice1Text.enabled = false;
            EnginePrice3.transform.localEulerAngles = new Vector3(0, 0, 23); EnginePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            EnginePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Engine3.color = OrjinalRenk; Engine2.color = OrjinalRenk; Engine1.color = OrjinalRenk;
        }
        else if (EngineUpgradeV == 2)
        {
            // Level 2: tiers 1 and 2 are bought, and tier 3 is the one on sale, so it keeps its
            // price text.
            EnginePrice3.sprite = Price; EnginePrice2.sprite = SoldOut; EnginePrice1.sprite = SoldOut;
            EnginePrice3.SetNativeSize(); EnginePrice2.SetNativeSize(); EnginePrice1.SetNativeSize();

            EnginePrice3Text.enabled = true; EnginePrice2Text.enabled = false; EnginePrice1Text.enabled = false;
            EnginePrice3.transform.localEulerAngles = new Vector3(0, 0, 23); EnginePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            EnginePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Engine3.color = OrjinalRenk; Engine2.color = OrjinalRenk; Engine1.color = OrjinalRenk;
        }
        else if (EngineUpgradeV == 1)
        {
            // Level 1: tier 2 is on sale; tier 3 is locked, so its tag goes back to 0 degrees and
            // its item gets the red tint. Every branch sets all three sprites, angles and tints,
            // so a redraw after a purchase fully replaces the previous level's look.
            EnginePrice3.sprite = Lock; EnginePrice2.sprite = Price; EnginePrice1.sprite = SoldOut;
            EnginePrice3.SetNativeSize(); EnginePrice2.SetNativeSize(); EnginePrice1.SetNativeSize();

            EnginePrice3Text.enabled = false; EnginePrice2Text.enabled = true; EnginePrice1Text.enabled = false;
            EnginePrice3.transform.localEulerAngles = new Vector3(0, 0, 0); EnginePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            EnginePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Engine3.color = UnAvailableColor; Engine2.color = OrjinalRenk; Engine1.color = OrjinalRenk;
        }
        else if (EngineUpgradeV == 0)
        {
            // Level 0, also the result of a missing saved key: only tier 1 is for sale, and tiers
            // 2 and 3 are locked.
            EnginePrice3.sprite = Lock; EnginePrice2.sprite = Lock; EnginePrice1.sprite = Price;
            EnginePrice3.SetNativeSize(); EnginePrice2.SetNativeSize(); EnginePrice1.SetNativeSize();

            EnginePrice3Text.enabled = false; EnginePrice2Text.enabled = false; EnginePrice1Text.enabled = true;
            EnginePrice3.transform.localEulerAngles = new Vector3(0, 0, 0); EnginePrice2.transform.localEulerAngles = new Vector3(0, 0, 0);
            EnginePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Engine3.color = UnAvailableColor; Engine2.color = UnAvailableColor; Engine1.color = OrjinalRenk;
        }

        // Gear shelves follow FitesUpgradeV with the same sprite, angle and tint rules as the
        // engine shelves.
        if (FitesUpgradeV == 3)
        {
            GearPrice3.sprite = SoldOut; GearPrice2.sprite = SoldOut; GearPrice1.sprite = SoldOut;
            GearPrice3.SetNativeSize(); GearPrice2.SetNativeSize(); GearPrice1.SetNativeSize();

            GearPrice3Text.enabled = false; GearPrice2Text.enabled = false; GearPrice1Text.enabled = false;
            GearPrice3.transform.localEulerAngles = new Vector3(0, 0, 23); GearPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            GearPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Gear3.color = OrjinalRenk; Gear2.color = OrjinalRenk; Gear1.color = OrjinalRenk;
        }
        else if (FitesUpgradeV == 2)
        {
            GearPrice3.sprite = Price; GearPrice2.sprite = SoldOut; GearPrice1.sprite = SoldOut;
            GearPrice3.SetNativeSize(); GearPrice2.SetNativeSize(); GearPrice1.SetNativeSize();

            GearPrice3Text.enabled = true; GearPrice2Text.enabled = false; GearPrice1Text.enabled = false;
            GearPrice3.transform.localEulerAngles = new Vector3(0, 0, 23); GearPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            GearPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Gear3.color = OrjinalRenk; Gear2.color = OrjinalRenk; Gear1.color = OrjinalRenk;
        }
        else if (FitesUpgradeV == 1)
        {
            GearPrice3.sprite = Lock; GearPrice2.sprite = Price; GearPrice1.sprite = SoldOut;
            GearPrice3.SetNativeSize(); GearPrice2.SetNativeSize(); GearPrice1.SetNativeSize();

            GearPrice3Text.enabled = false; GearPrice2Text.enabled = true; GearPrice1Text.enabled = false;
            GearPrice3.transform.localEulerAngles = new Vector3(0, 0, 0); GearPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            GearPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Gear3.color = UnAvailableColor; Gear2.color = OrjinalRenk; Gear1.color = OrjinalRenk;
        }
        else if (FitesUpgradeV == 0)
        {
            GearPrice3.sprite = Lock; GearPrice2.sprite = Lock; GearPrice1.sprite = Price;
            GearPrice3.SetNativeSize(); GearPrice2.SetNativeSize(); GearPrice1.SetNativeSize();

            GearPrice3Text.enabled = false; GearPrice2Text.enabled = false; GearPrice1Text.enabled = true;
            GearPrice3.transform.localEulerAngles = new Vector3(0, 0, 0); GearPrice2.transform.localEulerAngles = new Vector3(0, 0, 0);
            GearPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Gear3.color = UnAvailableColor; Gear2.color = UnAvailableColor; Gear1.color = OrjinalRenk;
        }

        //Tires
        if (TiresUpgradeV == 3)
        {
            // Same four-level rules, applied to the tire shelves from TiresUpgradeV.
            TiresPrice3.sprite = SoldOut; TiresPrice2.sprite = SoldOut; TiresPrice1.sprite = SoldOut;
            TiresPrice3.SetNativeSize(); TiresPrice2.SetNativeSize(); TiresPrice1.SetNativeSize();

            TiresPrice3Text.enabled = false; TiresPrice2Text.enabled = false; TiresPrice1Text.enabled = false;
            TiresPrice3.transform.localEulerAngles = new Vector3(0, 0, 23); TiresPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            TiresPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Tires3.color = OrjinalRenk; Tires2.color = OrjinalRenk; Tires1.color = OrjinalRenk;

        }
        else if (TiresUpgradeV == 2)
        {
            TiresPrice3.sprite = Price; TiresPrice2.sprite = SoldOut; TiresPrice1.sprite = SoldOut;
            TiresPrice3.SetNativeSize(); TiresPrice2.SetNativeSize(); TiresPrice1.SetNativeSize();

            TiresPrice3Text.enabled = true; TiresPrice2Text.enabled = false; TiresPrice1Text.enabled = false;
            TiresPrice3.transform.localEulerAngles = new Vector3(0, 0, 23); TiresPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            TiresPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Tires3.color = OrjinalRenk; Tires2.color = OrjinalRenk; Tires1.color = OrjinalRenk;
        }
        else if (TiresUpgradeV == 1)
        {
            TiresPrice3.sprite = Lock; TiresPrice2.sprite = Price; TiresPrice1.sprite = SoldOut;
            TiresPrice3.SetNativeSize(); TiresPrice2.SetNativeSize(); TiresPrice1.SetNativeSize();

            TiresPrice3Text.enabled = false; TiresPrice2Text.enabled = true; TiresPrice1Text.enabled = false;
            TiresPrice3.transform.localEulerAngles = new Vector3(0, 0, 0); TiresPrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            TiresPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Tires3.color = UnAvailableColor; Tires2.color = OrjinalRenk; Tires1.color = OrjinalRenk;
        }
        else if (TiresUpgradeV == 0)
        {
            TiresPrice3.sprite = Lock; TiresPrice2.sprite = Lock; TiresPrice1.sprite = Price;
            TiresPrice3.SetNativeSize(); TiresPrice2.SetNativeSize(); TiresPrice1.SetNativeSize();

            TiresPrice3Text.enabled = false; TiresPrice2Text.enabled = false; TiresPrice1Text.enabled = true;
            TiresPrice3.transform.localEulerAngles = new Vector3(0, 0, 0); TiresPrice2.transform.localEulerAngles = new Vector3(0, 0, 0);
            TiresPrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Tires3.color = UnAvailableColor; Tires2.color = UnAvailableColor; Tires1.color = OrjinalRenk;
        }

        //Protective
        if (KaportaUpgradeV == 3)
        {
            // Same four-level rules, applied to the protective shelves from KaportaUpgradeV.
            ProtectivePrice3.sprite = SoldOut; ProtectivePrice2.sprite = SoldOut; ProtectivePrice1.sprite = SoldOut;
            ProtectivePrice3.SetNativeSize(); ProtectivePrice2.SetNativeSize(); ProtectivePrice1.SetNativeSize();

            ProtectivePrice3Text.enabled = false; ProtectivePrice2Text.enabled = false; ProtectivePrice1Text.enabled = false;
            ProtectivePrice3.transform.localEulerAngles = new Vector3(0, 0, 23); ProtectivePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            ProtectivePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Protective3.color = OrjinalRenk; Protective2.color = OrjinalRenk; Protective1.color = OrjinalRenk;
        }
        else if (KaportaUpgradeV == 2)
        {
            ProtectivePrice3.sprite = Price; ProtectivePrice2.sprite = SoldOut; ProtectivePrice1.sprite = SoldOut;
            ProtectivePrice3.SetNativeSize(); ProtectivePrice2.SetNativeSize(); ProtectivePrice1.SetNativeSize();

            ProtectivePrice3Text.enabled = true; ProtectivePrice2Text.enabled = false; ProtectivePrice1Text.enabled = false;
            ProtectivePrice3.transform.localEulerAngles = new Vector3(0, 0, 23); ProtectivePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            ProtectivePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Protective3.color = OrjinalRenk; Protective2.color = OrjinalRenk; Protective1.color = OrjinalRenk;
        }
        else if (KaportaUpgradeV == 1)
        {
            ProtectivePrice3.sprite = Lock; ProtectivePrice2.sprite = Price; ProtectivePrice1.sprite = SoldOut;
            ProtectivePrice3.SetNativeSize(); ProtectivePrice2.SetNativeSize(); ProtectivePrice1.SetNativeSize();

            ProtectivePrice3Text.enabled = false; ProtectivePrice2Text.enabled = true; ProtectivePrice1Text.enabled = false;
            ProtectivePrice3.transform.localEulerAngles = new Vector3(0, 0, 0); ProtectivePrice2.transform.localEulerAngles = new Vector3(0, 0, 27);
            ProtectivePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Protective3.color = UnAvailableColor; Protective2.color = OrjinalRenk; Protective1.color = OrjinalRenk;
        }
        else if (KaportaUpgradeV == 0)
        {
            ProtectivePrice3.sprite = Lock; ProtectivePrice2.sprite = Lock; ProtectivePrice1.sprite = Price;
            ProtectivePrice3.SetNativeSize(); ProtectivePrice2.SetNativeSize(); ProtectivePrice1.SetNativeSize();

            ProtectivePrice3Text.enabled = false; ProtectivePrice2Text.enabled = false; ProtectivePrice1Text.enabled = true;
            ProtectivePrice3.transform.localEulerAngles = new Vector3(0, 0, 0); ProtectivePrice2.transform.localEulerAngles = new Vector3(0, 0, 0);
            ProtectivePrice1.transform.localEulerAngles = new Vector3(0, 0, 19);

            Protective3.color = UnAvailableColor; Protective2.color = UnAvailableColor; Protective1.color = OrjinalRenk;
        }
    }

    /// <summary>
    /// Every Buy method follows this pattern. It refreshes the balance and requires the category to
    /// be exactly one level below the tier and the balance to cover the price. Only then does it
    /// apply the purchase. Buying out of order and buying without enough money both play the
    /// Negative sound and change nothing.
    /// </summary>
    public void BuyEngine1()
    {
        // Reloads the balance and sets TotalPointCounter to it before the price is taken off, so
        // the count-down runs from the old balance to the new one.
        GetTotalMoney();
        // Engine tier 1 costs 3000; a balance of exactly 3000 is enough because the check is >=,
        // and it leaves 0.
        if (EngineUpgradeV == 0 && TotalMoney >= 3000)
        {
            ShopAudio.PlayOneShot(Purchased);
            // Starts the label count-down in Update. Example: with 10000 before and a 3000 price,
            // TotalPointCounter stays 10000 and TotalMoney becomes 7000. After half a second the
            // label shows 8,500.
            HesapAnimasyonDown = true;
            EngineUpgradeV = 1;
            TotalMoney = TotalMoney - 3000;
            MoneyBoom = true;
            // The new level is stored right away, so the next read of EngineUpgrade, for example
            // in a later Start, lays out the same shelves.
            PlayerPrefs.SetInt("EngineUpgrade", EngineUpgradeV);
            // Redraws every shelf, so engine tier 1 turns SoldOut and tier 2 becomes the priced
            // one.
            DukkanRaflariniYerlestir();
            // Stores the reduced balance; the label reaches this value only when the count-down
            // ends.
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    /// <summary>
    /// Engine tier 2 costs 9000 and needs level 1; the steps match BuyEngine1.
    /// </summary>
    public void BuyEngine2()
    {
        GetTotalMoney();
        if (EngineUpgradeV == 1 && TotalMoney >= 9000)
        {
            ShopAudio.PlayOneShot(Purchased);
            EngineUpgradeV = 2;
            TotalMoney = TotalMoney - 9000;
            MoneyBoom = true;
            HesapAnimasyonDown = true;
            PlayerPrefs.SetInt("EngineUpgrade", EngineUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    /// <summary>
    /// Engine tier 3 costs 18000 and needs level 2; reaching level 3 shows all three engine tags as
    /// SoldOut.
    /// </summary>
    public void BuyEngine3()
    {
        GetTotalMoney();
        if (EngineUpgradeV == 2 && TotalMoney >= 18000)
        {
            ShopAudio.PlayOneShot(Purchased);
            EngineUpgradeV = 3;
            TotalMoney = TotalMoney - 18000;
            MoneyBoom = true;
            HesapAnimasyonDown = true;
            PlayerPrefs.SetInt("EngineUpgrade", EngineUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }

    /// <summary>
    /// Gear tiers cost 2000, 7000 and 15000 in order and are saved under FitesUpgrade; the flow
    /// matches the engine methods.
    /// </summary>
    public void BuyGear1()
    {
        GetTotalMoney();
        if (FitesUpgradeV == 0 && TotalMoney >= 2000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            FitesUpgradeV = 1;
            TotalMoney = TotalMoney - 2000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("FitesUpgrade", FitesUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    /// <summary>
    /// Needs gear level 1 and 7000.
    /// </summary>
    public void BuyGear2()
    {
        GetTotalMoney();
        if (FitesUpgradeV == 1 && TotalMoney >= 7000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            FitesUpgradeV = 2;
            TotalMoney = TotalMoney - 7000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("FitesUpgrade", FitesUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    /// <summary>
    /// Needs gear level 2 and 15000; afterwards every gear tag shows SoldOut.
    /// </summary>
    public void BuyGear3()
    {
        GetTotalMoney();
        if (FitesUpgradeV == 2 && TotalMoney >= 15000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            FitesUpgradeV = 3;
            TotalMoney = TotalMoney - 15000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("FitesUpgrade", FitesUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }

    /// <summary>
    /// Tire tiers cost 1500, 5000 and 10000 in order and are saved under TiresUpgrade.
    /// </summary>
    public void BuyTires1()
    {
        GetTotalMoney();
        if (TiresUpgradeV == 0 && TotalMoney >= 1500)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            TiresUpgradeV = 1;
            TotalMoney = TotalMoney - 1500;
            MoneyBoom = true;
            PlayerPrefs.SetInt("TiresUpgrade", TiresUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    public void BuyTires2()
    {
        GetTotalMoney();
        if (TiresUpgradeV == 1 && TotalMoney >= 5000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            TiresUpgradeV = 2;
            TotalMoney = TotalMoney - 5000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("TiresUpgrade", TiresUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    public void BuyTires3()
    {
        GetTotalMoney();
        if (TiresUpgradeV == 2 && TotalMoney >= 10000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            TiresUpgradeV = 3;
            TotalMoney = TotalMoney - 10000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("TiresUpgrade", TiresUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }

    /// <summary>
    /// Protective tiers cost 2500, 8000 and 16000 in order, are saved under KaportaUpgrade, and
    /// each one also writes a new CurrentCarHealth value.
    /// </summary>
    public void BuyProtective1()
    {
        GetTotalMoney();
        if (KaportaUpgradeV == 0 && TotalMoney >= 2500)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            KaportaUpgradeV = 1;
            TotalMoney = TotalMoney - 2500;
            MoneyBoom = true;
            PlayerPrefs.SetInt("KaportaUpgrade", KaportaUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
            // Overwrites the stored car health with 150 rather than adding to it; tiers 2 and 3
            // write 200 and 300.
            PlayerPrefs.SetFloat("CurrentCarHealth", 150);
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    public void BuyProtective2()
    {
        GetTotalMoney();
        if (KaportaUpgradeV == 1 && TotalMoney >= 8000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            KaportaUpgradeV = 2;
            TotalMoney = TotalMoney - 8000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("KaportaUpgrade", KaportaUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
            PlayerPrefs.SetFloat("CurrentCarHealth", 200);
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }
    public void BuyProtective3()
    {
        GetTotalMoney();
        if (KaportaUpgradeV == 2 && TotalMoney >= 16000)
        {
            ShopAudio.PlayOneShot(Purchased);
            HesapAnimasyonDown = true;
            KaportaUpgradeV = 3;
            TotalMoney = TotalMoney - 16000;
            MoneyBoom = true;
            PlayerPrefs.SetInt("KaportaUpgrade", KaportaUpgradeV);
            DukkanRaflariniYerlestir();
            SetTotalMoney();
            PlayerPrefs.SetFloat("CurrentCarHealth", 300);
        }
        else
        {
            ShopAudio.PlayOneShot(Negative);
        }
    }

    /// <summary>
    /// Loads the balance, 0 if never saved, and makes it the start point of the next count-down;
    /// Start and every Buy method call it.
    /// </summary>
    void GetTotalMoney()
    {
        TotalMoney = PlayerPrefs.GetInt("TotalMoney");
        TotalPointCounter = TotalMoney;
    }

    /// <summary>
    /// Only writes the key; the label is updated separately by the count-down.
    /// </summary>
    void SetTotalMoney()
    {
        PlayerPrefs.SetInt("TotalMoney", TotalMoney);
    }

    /// <summary>
    /// Checks only the count-down flag; HesapAnimasyonUp is not read here.
    /// </summary>
    void ParaSac()
    {
        if (HesapAnimasyonDown)
        {
            TotalMoneyCountDown();
        }
    }

    /// <summary>
    /// Animates the label from 0 up to TotalPointCounter over pointAnimDurationSec. Mathf.Lerp
    /// clamps the fraction to 0 to 1, so a long frame cannot overshoot. At the end
    /// TotalPointCounter takes the final shown value and the timer resets.
    /// </summary>
    void TotalMoneyCountUp()
    {
        TotalPointAnimTimer += Time.deltaTime;
        float ChangeScore = TotalPointAnimTimer / pointAnimDurationSec;
        TotalPointDisplayedScore = Mathf.Lerp(0, TotalPointCounter, ChangeScore);
        // The cast truncates toward zero, so 2499.9 shows as 2,499.
        int score = (int)TotalPointDisplayedScore;
        MoneyTv.text = BinlikAyraci(score);

        if (ChangeScore >= 1)
        {
            HesapAnimasyonUp = false;
            TotalPointAnimTimer = 0;
            TotalPointCounter = TotalPointDisplayedScore;
        }
    }

    /// <summary>
    /// Moves the label from TotalPointCounter, the balance before the purchase, to TotalMoney, the
    /// balance after it. Example with a 1 s duration, going from 5000 to 3500: at 0.2 s the label
    /// shows 4,700. Once the fraction reaches 1, Lerp returns exactly 3500.
    /// </summary>
    void TotalMoneyCountDown()
    {
        TotalPointAnimTimer += Time.deltaTime;
        float ChangeScore = TotalPointAnimTimer / pointAnimDurationSec;
        TotalPointDisplayedScore = Mathf.Lerp(TotalPointCounter, TotalMoney, ChangeScore);
        int score = (int)TotalPointDisplayedScore;
        MoneyTv.text = BinlikAyraci(score);

        // Ends the animation: clearing the flag stops ParaSac from calling this. The timer is
        // reset, and the end value is kept as the next start point.
        if (ChangeScore >= 1)
        {
            HesapAnimasyonDown = false;
            TotalPointAnimTimer = 0;
            TotalPointCounter = TotalPointDisplayedScore;
        }
    }

    /// <summary>
    /// Formats with the current culture's group separator and no decimals. For example, 12500
    /// becomes 12,500 under en-US and 12.500 under tr-TR. The trailing 0 placeholder makes a zero
    /// balance print as 0.
    /// </summary>
    string BinlikAyraci(int AyrilacakOlanSayi)
    {
        return AyrilacakOlanSayi.ToString("#,0", CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Coroutine that waits the given number of seconds and then sets HesapAnimasyonUp, the
    /// count-up flag. Like any Unity coroutine, it runs only when started with StartCoroutine.
    /// </summary>
    IEnumerator Hesap(float time)
    {
        yield return new WaitForSeconds(time);
        HesapAnimasyonUp = true;
    }
}
