/*
 * Runs a gold shop screen: it shows base gold per pack, fetches per-pack multipliers from a
 * server, and credits gold when the Unibill biller reports a completed purchase. OnEnable fills
 * the base amounts, starts the get_gold_multipliers coroutine and registers the purchase handlers.
 * The coroutine writes each multiplier into a booster label, and onPurchased later parses that
 * same label back to work out the gold to grant, so the label text is the state the two share. The
 * Do*Purchase methods clear bDoSaleOnce before asking Unibill to buy, and onPurchased sets it
 * again, so each started purchase credits at most once.
 */
using UnityEngine;
using System.Collections;
using Unibill;

public class ShopSystemNew : MonoBehaviour
{    
    /// <summary>
    /// Voice source that plays the greeting lines when the shop opens and the "here you go" line
    /// after a purchase.
    /// </summary>
    public AudioSource obj_audio_on_start;

    /// <summary>
    /// Effects source used for the coin sound on purchase and the sale jingle when a multiplier
    /// above one arrives.
    /// </summary>
    public AudioSource obj_sfx3;
    public AudioSource obj_sfx4;

    /// <summary>
    /// Set in OnEnable from the slot machine's server game name; nothing else in this class reads
    /// it.
    /// </summary>
    public string sGameName;

    /// <summary>
    /// Owner of the player's money, save file and lobby objects; this class reads its state and
    /// credits gold through PlusMoney.
    /// </summary>
    public SlotMachine main_game_code;
    public GameObject obj_main_ngui_hud;
    public GameObject obj_shop_hud;

    /// <summary>
    /// Scratch card object that is shown after a paid scratch purchase or a free scratch bonus.
    /// </summary>
    public GameObject obj_scratch_item;

    //************ GOLD SLOTS

    public UILabel lbl_total_gold;


    /// <summary>
    /// Base gold for pack one; OnEnable sets it, and it is multiplied by the booster label both
    /// when totals are shown and when gold is credited.
    /// </summary>
    public int gold_1_basegold_int;
    public UILabel gold_1_basegold;
    public UILabel gold_1_booster;
    public UILabel gold_1_finalgoldtotal;
    public GameObject gold_1_saleobject;

    public int gold_2_basegold_int;
    public UILabel gold_2_basegold;
    public UILabel gold_2_booster;
    public UILabel gold_2_finalgoldtotal;
    public GameObject gold_2_saleobject;

    public int gold_3_basegold_int;
    public UILabel gold_3_basegold;
    public UILabel gold_3_booster;
    public UILabel gold_3_finalgoldtotal;
    public GameObject gold_3_saleobject;

    public int gold_4_basegold_int;
    public UILabel gold_4_basegold;
    public UILabel gold_4_booster;
    public UILabel gold_4_finalgoldtotal;
    public GameObject gold_4_saleobject;

    public int gold_5_basegold_int;
    public UILabel gold_5_basegold;
    public UILabel gold_5_booster;
    public UILabel gold_5_finalgoldtotal;
    public GameObject gold_5_saleobject;

    public int gold_6_basegold_int;
    public UILabel gold_6_basegold;
    public UILabel gold_6_booster;
    public UILabel gold_6_finalgoldtotal;
    public GameObject gold_6_saleobject;
    public GameObject gold_7_object;

    private PurchasableItem[] items;

    /// <summary>
    /// Guards onPurchased: false means a purchase is pending, true means it has already been
    /// credited.
    /// </summary>
    bool bDoSaleOnce;

    private string sOSName;

    //******* END IAP SLOTS


    void OnEnable()
    {
        // Falls back to the audio sources of a ShopSystemNew found in the scene. If the instance
        // found is this one, the field stays null.
        if (obj_sfx3 == null)
        {
            obj_sfx3 = FindObjectOfType<ShopSystemNew>().obj_sfx3;
        }
        if (obj_sfx4 == null)
        {
            obj_sfx4 = FindObjectOfType<ShopSystemNew>().obj_sfx4;
        }

        if (obj_audio_on_start == null)
        {
            obj_audio_on_start = FindObjectOfType<ShopSystemNew>().obj_audio_on_start;
        }


        //if the player has a rank of at least 1 then it will say one of the three things
        if (main_game_code.file.PlayerRank >= 1)
        {
            // The greeting plays only while the first-time user bonus popup is hidden.
            if (!main_game_code.obj_firsttimeuserbonus.activeSelf)
            {
                // Random.Range with int arguments excludes the upper bound, so this gives 1 to 4.
                // Values 1 and 2 pick the first clip (half the time), 3 the second and 4 the
                // third.
                int random2 = UnityEngine.Random.Range(1, 5);

                if (random2 <= 2)
                {
                    AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/CantFindBetterPricesAnywhere");
                    obj_audio_on_start.clip = sndclipvoice;
                    obj_audio_on_start.loop = false;
                    obj_audio_on_start.pitch = 1.0f;
                    obj_audio_on_start.volume = 1.0f;
                    obj_audio_on_start.Play();
                }
                else if (random2 == 3)
                {
                    AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/IveGotTheSelectionYouveBeenLookingFor");
                    obj_audio_on_start.clip = sndclipvoice;
                    obj_audio_on_start.loop = false;
                    obj_audio_on_start.pitch = 1.0f;
                    obj_audio_on_start.volume = 1.0f;
                    obj_audio_on_start.Play();
                }
                else if (random2 >= 4)
                {
                    AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/YouNameItIveGotIt");
                    obj_audio_on_start.clip = sndclipvoice;
                    obj_audio_on_start.loop = false;
                    obj_audio_on_start.pitch = 1.0f;
                    obj_audio_on_start.volume = 1.0f;
                    obj_audio_on_start.Play();
                }

            }
        }

        //******************* GOLD SLOTS


        //GOLD AWARD SLOT 1
        gold_1_basegold_int = 2500000;

        // The "#,##0" format adds group separators, so 2500000 is shown as "2,500,000".
        gold_1_basegold.text = gold_1_basegold_int.ToString("#,##0");

        //**************GOLD SLOT 2
        gold_2_basegold_int = 600000;
        gold_2_basegold.text = gold_2_basegold_int.ToString("#,##0");

        //**************GOLD SLOT 3
        gold_3_basegold_int = 250000;
        gold_3_basegold.text = gold_3_basegold_int.ToString("#,##0");

        //**************GOLD SLOT 4
        gold_4_basegold_int = 100000;
        gold_4_basegold.text = gold_4_basegold_int.ToString("#,##0");

        //*************GOLD SLOT 5
        gold_5_basegold_int = 40000;
        gold_5_basegold.text = gold_5_basegold_int.ToString("#,##0");

        //*************GOLD SLOT 6
        gold_6_basegold_int = 15000;
        gold_6_basegold.text = gold_6_basegold_int.ToString("#,##0");

        sOSName = "google";

        //******* END IAP SLOTS

        //**** START GRABBING GOLD BONUS
        sGameName = main_game_code.sGameNameForServer;

        // WE NOW NEED TO GRAB GOLD BONUSES
        WWWForm form = new WWWForm();
        // The form asks the server for the gold multipliers of this game, identified by the slot
        // machine's server game name.
        form.AddField("action", "send");
        form.AddField("get_action", "get_gold_multipliers");
        form.AddField("game_name", main_game_code.sGameNameForServer);

        WWW w = new WWW("http://shop-server.example/get_data.php", form);
        // The request runs in the coroutine below. Until it finishes, the booster and total labels
        // keep whatever text they had before.
        StartCoroutine(get_gold_multipliers(w));
        //**** END GRABBING GOLD BONUS

        //**** START INIT UNIBILL

        if (Resources.Load("unibillInventory.json") == null)
        {
        }

        // The handlers are attached before Initialise is called, so events the biller raises from
        // then on reach this shop. They are added again each time the object is enabled.
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onTransactionsRestored += onTransactionsRestored;
        Unibiller.onPurchaseCancelled += onCancelled;
        Unibiller.onPurchaseFailed += onFailed;
        Unibiller.onPurchaseCompleteEvent += onPurchased;
        Unibiller.onPurchaseDeferred += onDeferred;
        // Loads the purchasable item list once initialisation has been asked for.
        Unibiller.Initialise(null);
        items = Unibiller.AllPurchasableItems;
        bDoSaleOnce = false;

        // The restore request flag is cleared before restoring, so one request leads to one
        // restore.
        if(main_game_code.bRestorePurchases)
        {
            main_game_code.bRestorePurchases = false;
            ButtonRestorePurchases();
        }

        else if (!main_game_code.bRestorePurchases)
        {
            // Reloads the save so the platinum starter kit flag is current before the button is
            // shown or hidden.
            main_game_code.file.LoadGameData();

            // The platinum starter kit button shows only while the kit has not been bought.
            if(!main_game_code.file.bStarterkitPlatinum)
            {
                main_game_code.file.bStarterkitPlatinum = false;
                gold_7_object.SetActive(true);
            }

            else if(main_game_code.file.bStarterkitPlatinum)
            {
                gold_7_object.SetActive(false);
            }
        }
        //**** END INIT UNIBILL
    }

    //******************************** START SEC UNIBILL

    void onBillerReady(UnibillState state)
    {
    }

    void onTransactionsRestored(bool success)
    {
    }

    //**************** PURCHASING SECTION *********************

    void onPurchased(PurchaseEvent e)
    {
        // Adds local audio sources if none were found, so the sound code below does not act on a
        // null reference.
        if (obj_sfx3 == null)
        {
            obj_sfx3 = gameObject.AddComponent<AudioSource>();
        }
        if (obj_sfx4 == null)
        {
            obj_sfx4 = gameObject.AddComponent<AudioSource>();
        }
        if (obj_audio_on_start == null)
        {
            obj_audio_on_start = gameObject.AddComponent<AudioSource>();
        }

        // ANDROID PURCHASE DIVERTING

        if (e.PurchasedItem.Id == "com.brilavel.gigantic_gold" && !bDoSaleOnce)
        {
            // Marks this purchase as credited, so a repeated event for the same purchase adds no
            // more gold.
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            // The booster is read back from the label the multiplier coroutine filled. If the
            // coroutine has not run yet, it is the label's existing text, and text that is not an
            // integer makes int.Parse throw.
            int booster = int.Parse(gold_1_booster.text);
            int base_gold = gold_1_basegold_int;

            // Example: a booster of 3 and a base of 2500000 give 7500000 gold.
            value = booster * base_gold;

            // Product ids are matched in order, and an id that matches no branch credits nothing
            // and leaves bDoSaleOnce unchanged.
            main_game_code.PlusMoney(value);


        }

        else if (e.PurchasedItem.Id == "com.brilavel.monster_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            int booster = int.Parse(gold_2_booster.text);
            int base_gold = gold_2_basegold_int;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);


        }

        else if (e.PurchasedItem.Id == "com.brilavel.massive_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            int booster = int.Parse(gold_3_booster.text);
            int base_gold = gold_3_basegold_int;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);
        }

        else if (e.PurchasedItem.Id == "com.brilavel.chest_of_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            int booster = int.Parse(gold_4_booster.text);
            int base_gold = gold_4_basegold_int;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);
        }

        else if (e.PurchasedItem.Id == "com.brilavel.platinum" && !bDoSaleOnce)
        {
            //turn off the button next time they can buy
            gold_7_object.SetActive(false);

            // The starter kit button is hidden before any crediting, so it disappears even when
            // the code further down fails.
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            // The save is reloaded before the flag is set, so the SaveGameData call below writes
            // the current data plus the new flag and not stale values.
            main_game_code.file.LoadGameData();

            //save the state of the starterkit purchase
            main_game_code.file.bStarterkitPlatinum = true;

            // Saving the flag makes OnEnable hide the starter kit button in later sessions.
            main_game_code.file.SaveGameData();

            // The platinum kit grants a fixed 1000000 gold and ignores boosters.
            main_game_code.PlusMoney(1000000);

            // Swaps the player's card texture to the platinum card loaded from Resources.
            main_game_code.texture_players_card.mainTexture = (Texture2D)Resources.Load("players_card_platinum", typeof(Texture2D));
        }
        else if (e.PurchasedItem.Id == "com.brilavel.big_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            int booster = int.Parse(gold_5_booster.text);
            int base_gold = gold_5_basegold_int;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);
        }
        else if (e.PurchasedItem.Id == "com.brilavel.little_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            //the booster times the base gold of the slot
            int value = 0;
            int booster = int.Parse(gold_6_booster.text);
            int base_gold = gold_6_basegold_int;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);

        }
        else if (e.PurchasedItem.Id == "com.brilavel.tiny_gold" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            int value = 0;
            // This pack has no base or booster label, so it always grants a flat 1 × 6000 = 6000
            // gold.
            int booster = 1;
            int base_gold = 6000;

            value = booster * base_gold;

            main_game_code.PlusMoney(value);

        }
        else if (e.PurchasedItem.Id == "com.brilavel.scratch_bonus" && !bDoSaleOnce)
        {
            bDoSaleOnce = true;
            //play the coins sound
            AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
            obj_sfx3.clip = sndclipgoldcoins;
            obj_sfx3.loop = false;
            obj_sfx3.pitch = 1.0f;
            obj_sfx3.volume = 1.0f;
            obj_sfx3.Play();

            AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
            obj_audio_on_start.clip = sndclipvoice;
            obj_audio_on_start.loop = false;
            obj_audio_on_start.pitch = 1.0f;
            obj_audio_on_start.volume = 1.0f;
            obj_audio_on_start.Play();

            // The scratch bonus grants no gold here; it only shows the scratch card object.
            obj_scratch_item.SetActive(true);
        }
    }


    void onCancelled(PurchasableItem item)
    {
        // drop it
    }

    void onDeferred(PurchasableItem item)
    {
    }

    void onFailed(PurchasableItem item)
    {
        // drop it
    }

    public void Buy3PowerPoints()
    {
        
    }
    public void BuyFULLPowerPoints()
    {

    }

    public void ButtonRestorePurchases()
    {
        // Asks Unibill to replay past transactions, and they come back through the same purchase
        // handlers. bDoSaleOnce is not cleared here, so whether a replayed purchase is credited
        // depends on its current value.
        Unibiller.restoreTransactions();
    }

    /// <summary>
    /// Same call as ButtonRestorePurchases, under the name other code uses.
    /// </summary>
    public void RestorePurchases()
    {
        Unibiller.restoreTransactions();
    }

    //********************************ENDSEC UNIBILL


    //****************coroutine for getting the gold bonuses

    IEnumerator get_gold_multipliers(WWW w)
    {
        // Collects either the reply body or an error line starting with "ERROR", which the check
        // below tests for.
        string message = string.Empty;
        // Waits until the request completes. After that, error is null on success.
        yield return w;
        // Any reply text that contains "ERROR", even one without a transport error, is ignored as
        // well.
        if (w.error == null)
        {
            message += w.text;
        }
        else
        {
            message += "ERROR: " + w.error + "\n";
        }

        if (message.Contains("ERROR") == true)
        {

        }
        else
        {
            //the server sends a ~ in the message that needs to be split
            if (message.Contains("~") == false)
            {
                //do nothing for older versions
            }
            else
            {
                // A reply without "~" leaves every label as it is.
                string[] InMessage = null;
                char[] SplitChar = { '~' };
                // Example: "ok~2~1~1~3~1~1" splits into seven parts. Part 0 is the server's status
                // and is skipped, and parts 1 to 6 are the boosters for packs 1 to 6.
                InMessage = message.Split(SplitChar);
                int i = 0;

                //go in and split it by the ~ the first value will be the response now for the server, the next will
                //be the first item for pricing etc

                if (message != string.Empty && InMessage.Length > 1)
                {

                    // The slots read parts one to six, so the reply is expected to carry at least
                    // seven parts, each an integer; otherwise indexing or int.Parse throws and the
                    // coroutine stops at that slot.
                    i = 1;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }
                    // This label is what onPurchased parses later, so the booster shown is the
                    // booster credited.
                    gold_1_booster.text = InMessage[i];

                    // Only a booster above one counts as a sale: the sale badge is shown and the
                    // jingle plays. A booster of exactly one hides the badge.
                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_1_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_1_saleobject.SetActive(false);
                    }

                    // Example: base 2500000 with booster 2 shows "5,000,000".
                    gold_1_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_1_basegold_int * int.Parse(InMessage[i])));

                    // Pack two follows the same steps as pack one: replace a value of zero or less
                    // with 1, fill the booster label, toggle the sale badge, then show the total.
                    i = 2;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }

                    gold_2_booster.text = InMessage[i];

                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_2_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_2_saleobject.SetActive(false);
                    }

                    gold_2_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_2_basegold_int * int.Parse(InMessage[i])));

                    i = 3;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }

                    gold_3_booster.text = InMessage[i];

                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_3_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_3_saleobject.SetActive(false);
                    }
                    gold_3_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_3_basegold_int * int.Parse(InMessage[i])));

                    i = 4;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }

                    gold_4_booster.text = InMessage[i];

                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_4_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_4_saleobject.SetActive(false);
                    }

                    gold_4_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_4_basegold_int * int.Parse(InMessage[i])));

                    i = 5;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }

                    gold_5_booster.text = InMessage[i];

                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_5_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_5_saleobject.SetActive(false);
                    }

                    gold_5_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_5_basegold_int * int.Parse(InMessage[i])));

                    i = 6;
                    // defend against a server return value of 0 or below
                    if (int.Parse(InMessage[i]) <= 0) { InMessage[i] = "1"; }

                    gold_6_booster.text = InMessage[i];

                    if (int.Parse(InMessage[i]) > 1)
                    {
                        gold_6_saleobject.SetActive(true);
                        //play the Wow sale sfx to let em know its on sale        
                        AudioClip sndSaleWow = (AudioClip)Resources.Load("Audio/Succes_Classic_00");
                        obj_sfx3.clip = sndSaleWow;
                        obj_sfx3.loop = false;
                        obj_sfx3.pitch = 1.0f;
                        obj_sfx3.volume = 1.0f;
                        obj_sfx3.Play();
                    }
                    else
                    {
                        gold_6_saleobject.SetActive(false);
                    }

                    // Pack six is the last slot read; any parts after part six are ignored.
                    gold_6_finalgoldtotal.text = string.Format("{0:#,###0}", (gold_6_basegold_int * int.Parse(InMessage[i])));

                }
            }
        }
    }
    // end of coroutines



    void Update()
    {
        // Copies the game's money label every frame, so the shop's gold figure follows any change
        // PlusMoney makes.
        lbl_total_gold.text = main_game_code.moneyLabel.text;
    }

    public void CloseShop()
    {
        // In the lobby, the tournament and message windows are closed and the lobby itself is
        // shown again before the shop goes away.
        if (main_game_code.bLobby)
        {
            main_game_code.main_lobby_system.tournament_system_object.gameObject.SetActive(false);
            main_game_code.main_lobby_system.messages_window_object.SetActive(false);

            //turn on the scene lobby since we are in it
            main_game_code.main_lobby_system.gameObject.SetActive(true);
        }

        // Swaps the HUDs last, on both the lobby and the in-game path.
        obj_main_ngui_hud.SetActive(true);
        obj_shop_hud.SetActive(false);
    }

    #region gold_purchases

    //the below is so the shop system can tell unibill what item its tryign to buy

    public void DoGoldPurchase(int nGoldItemID)
    {
        // IDs 1 to 7 map to the seven gold products, with 7 being the platinum starter kit. Any
        // other ID starts nothing.
        if (nGoldItemID == 1)
        {
            // Cleared before each request, so the onPurchased event for it is credited.
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.gigantic_gold", string.Empty);
        }
        else if (nGoldItemID == 2)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.monster_gold", string.Empty);
        }
        else if (nGoldItemID == 3)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.massive_gold", string.Empty);
        }
        else if (nGoldItemID == 4)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.chest_of_gold", string.Empty);
        }
        else if (nGoldItemID == 5)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.big_gold", string.Empty);
        }
        else if (nGoldItemID == 6)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.little_gold", string.Empty);
        }
        else if (nGoldItemID == 7)
        {
            bDoSaleOnce = false;
            Unibiller.initiatePurchase("com.brilavel.platinum", string.Empty);
        }

    }

    /// <summary>
    /// Starts the scratch bonus purchase. Its result arrives in onPurchased, which shows the
    /// scratch card.
    /// </summary>
    public void DoScratchPurchase()
    {
        bDoSaleOnce = false;
        Unibiller.initiatePurchase("com.brilavel.scratch_bonus", string.Empty);
    }

    /// <summary>
    /// Gives the scratch card without a purchase and plays the same sounds as a paid one. It uses
    /// obj_sfx3 and obj_audio_on_start directly, without the fallback that onPurchased has.
    /// </summary>
    public void FreeScratchBonus()
    {
        //play this coin sound
        AudioClip sndclipgoldcoins = (AudioClip)Resources.Load("Audio/Succes_Money_01");
        obj_sfx3.clip = sndclipgoldcoins;
        obj_sfx3.loop = false;
        obj_sfx3.pitch = 1.0f;
        obj_sfx3.volume = 1.0f;
        obj_sfx3.Play();

        AudioClip sndclipvoice = (AudioClip)Resources.Load("Audio/SlotBop/HereYouGo");
        obj_audio_on_start.clip = sndclipvoice;
        obj_audio_on_start.loop = false;
        obj_audio_on_start.pitch = 1.0f;
        obj_audio_on_start.volume = 1.0f;
        obj_audio_on_start.Play();

        // The free scratch bonus only shows the card and never touches bDoSaleOnce.
        obj_scratch_item.SetActive(true);
    }

    #endregion

    #region promotion

    /// <summary>
    /// Buys the same platinum product as DoGoldPurchase(7).
    /// </summary>
    public void DoPromotionPurchase()
    {
        bDoSaleOnce = false;
        Unibiller.initiatePurchase("com.brilavel.platinum", string.Empty);
    }

    /// <summary>
    /// Clears bDoSaleOnce first, so the first purchase event from the restore is credited and any
    /// later ones in the same restore are not.
    /// </summary>
    public void DoPromotionPurchaseRestore()
    {
        bDoSaleOnce = false;
        Unibiller.restoreTransactions();
    }

    #endregion
}
