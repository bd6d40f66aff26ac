/*
 * Drives the shark shop. It loads the balance, the selected shark and the owned flags from
 * PlayerPrefs and shows one shark model at a time. Each frame it keeps the price, button label and
 * button state in step with the browsed shark. The balance is read from and written to the XP key.
 * _ChangeShark browses the sharks, _Buy buys or selects one, and Save writes everything back.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour {

    public int money;
    public int idShark;
    public int selectedShark;
    public GameObject[] corns;
    public GameObject[] equips;
    public GameObject box;
    public GameObject[] sharks;
    public Transform[] placesForHat;
    public int[] sharkPrice;
    public bool[] boughtSharks;
    public Text moneyText;
    public Text btnText;
    public GameObject price;
    public Text priceText;
    public Button btnBuy;
    public bool[] isBuy;
    public UpdateSkills updateSkills;


    private void Awake()
    {
        money = PlayerPrefs.GetInt("XP", 0);
        idShark = selectedShark = PlayerPrefs.GetInt("idShark");
        for (int i = 0; i < boughtSharks.Length; i++)
        {
            boughtSharks[i] = PlayerPrefs.GetInt("boughtSharks_" + i) == 0 ? false : true;
            // Shark 0 is always treated as owned, whatever is stored.
            if (i == 0) boughtSharks[i] = true;
        }
    }


    void Start () {
        if(PlayerPrefs.HasKey("XP")) {
            money = PlayerPrefs.GetInt("XP", money);
        } else 
            money = 0;

        //Sharks
        foreach(GameObject shark in sharks) {
            shark.SetActive(false);
        }
        sharks[idShark].SetActive(true);

    }



    void Update () {

        moneyText.text = money.ToString();

        priceText.text = "" + sharkPrice[selectedShark];

        // Owned sharks show SELECT, or a disabled SELECTED when already chosen; unowned ones show
        // BUY with the price.
        if (boughtSharks[selectedShark])
        {
            price.SetActive(false);
            if (selectedShark != idShark)
            {
                btnText.text = "SELECT";
                btnBuy.interactable = true;
            }
            else
            {
                btnText.text = "SELECTED";
                btnBuy.interactable = false;
            }
            
            
            
        } else
        {
            btnBuy.interactable = true;
            btnText.text = "BUY";
            price.SetActive(true);
        }
    }

    public void _ChangeShark(int side) {
        selectedShark += side;

        // Selection wraps around: with 5 sharks, stepping -1 from 0 gives 4, and +1 from 4 gives
        // 0.
        if(selectedShark < 0) {
            selectedShark = sharks.Length-1;
        }

        if(selectedShark > sharks.Length-1) {
            selectedShark = 0;
        }

        foreach(GameObject shark in sharks) {
            shark.SetActive(false);
        }
        sharks[selectedShark].SetActive(true);
        updateSkills.LoadPP(selectedShark);
        // Passes the stored CornCurrent value, 6 when unset, to the BuyCorn in the scene.
        FindObjectOfType<BuyCorn>().SelectCorn(PlayerPrefs.GetInt("CornCurrent", 6));
    }

    public void _ExitShop()
    {
        foreach (GameObject shark in sharks)
        {
            shark.SetActive(false);
        }
        sharks[idShark].SetActive(true);
    }


    public void _Buy() {
        // A purchase needs enough money; an owned shark just becomes the selected one, and an
        // unaffordable one does nothing.
        if (!boughtSharks[selectedShark] && money >= sharkPrice[selectedShark])
        {
            money -= sharkPrice[selectedShark];
            PlayerPrefs.SetInt("XP", money);
            boughtSharks[selectedShark] = true;
            idShark = selectedShark;
            Save();
        } else if (boughtSharks[selectedShark])
        {
            idShark = selectedShark;
            Save();
        }
    }
        

    public void Save() {

        // The same balance is written under both the money and XP keys.
        PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetInt("XP", money);
        PlayerPrefs.SetInt("idShark", idShark);
        updateSkills.LoadPP(PlayerPrefs.GetInt("idShark"));
        for (int i = 0; i < boughtSharks.Length; i++)
        {
            PlayerPrefs.SetInt("boughtSharks_" + i, boughtSharks[i] ? 1 : 0);
        }

    }

}
