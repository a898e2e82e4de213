/*
 * Runs a shop where items pass through this object's trigger. A character or gun entering fills
 * the detail panel, shows its unlock price and switches to the matching popup; leaving hides that
 * popup. The static Player and Gun fields, with SelectedPlayer and SelectedGun, keep the last item
 * that entered, and the buy and equip button handlers act on that item, so OnTriggerEnter must
 * have run first. Unlocks, coins, the equipped weapon and the chosen character persist in
 * PlayerPrefs under keys built from the item's name ("1", "2" or "3"). Equipped state is carried
 * by swapping tags.
 */
using UnityEngine;
using UnityEngine.UI;

public class DetectPlayerShop : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the normal character button sprite and index 1 the one shown when the character
    /// is the selected one; imgGuns follows the same layout for the gun button.
    /// </summary>
    public Sprite[] imgCharacter;
    public GameObject CharacterBtn;
    public GameObject GunsBtn;
    public Sprite[] imgGuns;
    public int SelectedPlayer;
	public static int SelectedGun;
	public Text HeaderTxt;
	public Text Age;
	public Text Height;
	public Text HitPoints;
	public GameObject popup;
	public GameObject popup2;
	public static GameObject Player;
	public static GameObject Gun;
	/// <summary>
	/// Price badge sprites: index 0 for 600 coins, 1 for 800 and 2 for 1000, matching the CoinCost
	/// values set beside each use.
	/// </summary>
	public Sprite[] Prices;
	public GameObject UnlockGunBtn;
	public GameObject UnlockCharBtn;
	public GameObject[] TotalPlayers;
	public GameObject[] TotalGuns;
	public int CoinCost;
    public GameObject NotEnough;

    void Start()
    {

        
    }
    // Update is called once per frame
    void Update()
    {
     
    }   


    void OnTriggerEnter(Collider obj)
    {
        print(obj.name + "  this was hit ");
        // Both statics are refreshed by tag lookup first, and the branch below then replaces one
        // of them with the entering object. For a collider tagged neither gun nor Equipped, the
        // price step at the end uses Player, which is the looked-up object unless the collider is
        // itself a character.
        Player = GameObject.FindGameObjectWithTag("Player");
        Gun = GameObject.FindGameObjectWithTag("gun");
        if (obj.tag == "Player" || obj.tag == "Selected")
        {
            if (obj.tag == "Selected")
                CharacterBtn.GetComponent<Image>().sprite = imgCharacter[1];
            else
                CharacterBtn.GetComponent<Image>().sprite = imgCharacter[0];
            Player = obj.gameObject;             
            // Names must be numeric text such as "2", since int.Parse throws on anything else and
            // the handler stops there.
            SelectedPlayer = int.Parse(obj.name);
            popup.SetActive(true);
            popup2.SetActive(false);
            if (obj.name == "1")
            {
                HeaderTxt.text = "Albert";
                Age.text = "26";
                Height.text = "5.11'";
                HitPoints.text = "100"; 
            }
            else if (obj.name == "2")
            {
                HeaderTxt.text = "Flinstone";
                Age.text = "22";
                Height.text = "5.0'";
                HitPoints.text = "120";
            }
            else if (obj.name == "3")
            {
                HeaderTxt.text = "Goku";
                Age.text = "21";
                Height.text = "5.11'";
                HitPoints.text = "180";
            }
        }
        else if(obj.tag == "gun" || obj.tag == "Equipped")
        {
            if (obj.tag == "Equipped")
                GunsBtn.GetComponent<Image>().sprite = imgGuns[1];
            else
                GunsBtn.GetComponent<Image>().sprite = imgGuns[0];
            Gun = obj.gameObject;            
            SelectedGun = int.Parse(obj.name);
            popup2.SetActive(true);
            popup.SetActive(false);
            if (obj.name == "1")
            {
                HeaderTxt.text = "Blaze";
                Age.text = "5";
            }
            else if (obj.name == "2")
            {
                HeaderTxt.text = "Katana";
                Age.text = "25";
            }
            else if (obj.name == "3")
            {
                HeaderTxt.text = "Shadow";
                Age.text = "35";
            }
        }

        if (obj.tag == "gun" || obj.tag == "Equipped")
        {
            if (Gun.name == "2")
            {
                CoinCost = 600;
                UnlockGunBtn.GetComponent<Image>().sprite = Prices[0];
            }
            else if (Gun.name == "3")
            {
                CoinCost = 800;
                UnlockGunBtn.GetComponent<Image>().sprite = Prices[1];
            }
            // Whenever a gun is inspected, character 1 and gun 1 are stored as unlocked, so gun
            // 1's unlock button is hidden just below.
            PlayerPrefs.SetInt("UnlockedPlay1", 1);
            PlayerPrefs.SetInt("UnlockedGun1", 1);
            if (PlayerPrefs.GetInt("UnlockedGun" + Gun.name) == 1)
                UnlockGunBtn.SetActive(false);
            else
                UnlockGunBtn.SetActive(true);
        } else
        {
            if (Player.name == "2")
            {
                CoinCost = 800;
                UnlockCharBtn.GetComponent<Image>().sprite = Prices[1];
            }
            else if (Player.name == "3")
            {
                CoinCost = 1000;
                UnlockCharBtn.GetComponent<Image>().sprite = Prices[2];
            }
            if (PlayerPrefs.GetInt("UnlockedPlay" + Player.name) == 1)
                UnlockCharBtn.SetActive(false);
            else
                UnlockCharBtn.SetActive(true);
        }
    }

 

	/// <summary>
	/// Hides only the popup that matches the leaving item's kind.
	/// </summary>
	void OnTriggerExit(Collider obj)
	{		
        if (obj.tag == "Player" || obj.tag == "Selected")
        {
            popup.SetActive(false);            
        }
        else if (obj.tag == "gun" || obj.tag == "Equipped")
        {            
            popup2.SetActive(false);
        }
    }

    /// <summary>
    /// Buys the gun last set by OnTriggerEnter, recomputing the cost from its name. For example,
    /// gun "3" costs 800, so with 1000 coins UnlockedGun3 becomes 1 and Coins drops to 200; with
    /// fewer coins than the cost, the NotEnough panel opens instead.
    /// </summary>
    public void UnlockedBtnGun1()
    {
        if (Gun.name == "2")
        {
            CoinCost = 600;
        }
        else if (Gun.name == "3")
        {
            CoinCost = 800;
        }
        print(PlayerPrefs.GetInt("Coins"));
        if (CoinCost <= PlayerPrefs.GetInt("Coins"))
        {
            PlayerPrefs.SetInt("UnlockedGun" + Gun.name, 1);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - CoinCost);
            UnlockGunBtn.SetActive(false);
        }
        else
        {
            NotEnough.SetActive(true);
        }
    }

    /// <summary>
    /// Same purchase flow for the character in Player, at 800 for "2" and 1000 for "3", stored
    /// under UnlockedPlay plus the name.
    /// </summary>
    public void UnlockedBtnCharacter()
    {
        if (Player.name == "2")
        {
            CoinCost = 800;
        }
        else if (Player.name == "3")
        {
            CoinCost = 1000;
        }
        if (CoinCost <= PlayerPrefs.GetInt("Coins"))
        {
            PlayerPrefs.SetInt("UnlockedPlay" + Player.name, 1);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - CoinCost);
            UnlockCharBtn.SetActive(false);
        }
        else
        {
            NotEnough.SetActive(true);
        }
    }

    public void ClosePanelWatchVideo()
    {
        NotEnough.SetActive(false);
    }

    /// <summary>
    /// Acts only while this shop object is active in the hierarchy. The first three guns are
    /// retagged gun first, so that only the selected one carries Equipped, the tag OnTriggerEnter
    /// checks to show the equipped sprite.
    /// </summary>
    public void EquipedWeapon()
    {
        if (gameObject.activeInHierarchy)
        {
            for (int i = 0; i < 3; i++)
            {
                TotalGuns[i].tag = "gun";
            }
            TotalGuns[SelectedGun - 1].tag = "Equipped";
            print("SelectedGun = " + SelectedGun);
            GunsBtn.GetComponent<Image>().sprite = imgGuns[1];
            // Gun numbers map to stored WeaponSelect values 1 to 6, 2 to 5 and 3 to 3.
            if (SelectedGun == 1)
                PlayerPrefs.SetInt("WeaponSelect", 6);
            else if (SelectedGun == 2)
                PlayerPrefs.SetInt("WeaponSelect", 5);
            else if (SelectedGun == 3)
                PlayerPrefs.SetInt("WeaponSelect", 3);

            print("SelectedGun = " + PlayerPrefs.GetInt("WeaponSelect"));
        }
    }

    public void WatchVideoss()
    {        
        ConsoliAds.Instance.ShowRewardedVideo(6);        
    }

    /// <summary>
    /// Retags the three characters to Player, then marks the one held in Player as Selected and
    /// saves SelectedPlayer under Character.
    /// </summary>
    public void EquipedMan()
    {
        CharacterBtn.GetComponent<Image>().sprite = imgCharacter[1];
        for (int i = 0; i < 3; i++)
        {
            TotalPlayers[i].tag = "Player";            
        }
        Player.tag = "Selected";
        PlayerPrefs.SetInt("Character", SelectedPlayer);
        
    }
    
}
