using UnityEngine;

/// <summary>
/// Puts the current hat on the shark shown in the shop.
/// </summary>
public class BuyCorn : MonoBehaviour
{
    public void SelectCorn(int corn)
    {
        MenuController menu = GameObject.Find("Main Camera").GetComponent<MenuController>();
        PlayerPrefs.SetInt("CornCurrent", corn);

        foreach (GameObject c in menu.corns)
        {
            c.SetActive(false);
        }

        // An index outside corns, such as the default 6, shows no hat.
        if (corn >= 0 && corn < menu.corns.Length)
        {
            menu.corns[corn].transform.SetParent(menu.placesForHat[menu.selectedShark], false);
            menu.corns[corn].transform.localPosition = Vector3.zero;
            menu.corns[corn].SetActive(true);
        }
    }
}
