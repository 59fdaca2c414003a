/*
 * Runs the gun shop panel: the guns are the children of this object, shown one at a time, and
 * Previous and Next step through them with wrap-around while switching the preview image and the
 * Buy or Select button. Ownership is kept in PlayerPrefs as "machinegun" and "ak47" set to 1, and
 * the balance as "TotalEarning". Buy_Weapon deducts a price and sets the flag, and the browse
 * methods read those flags to choose which button to show. SelectWeapon saves the shown position
 * as "GunIndex" and loads the level selection scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GunSelectionScript : MonoBehaviour
{
    public GameObject mainmenu_;


    /// <summary>
    /// Filled in Start from the children in hierarchy order, replacing anything assigned in the
    /// Inspector. Position 0 is the starting gun, 1 the machine gun and 2 the AK47, as the branches
    /// below expect.
    /// </summary>
    public GameObject[] Guns;

    /// <summary>
    /// Position of the shown gun in Guns; it starts at 0 to match the child that Start activates.
    /// </summary>
    int index;

    public GameObject gunselection;

    public AudioSource SoundManager;

    public Button Buy;
    public Button select;
    public Text TotalEarning;

    public Text PriceOfMachingun;
    public Text PriceOfAk47;

    public Image NoEnoughCoins;
    /// <summary>
    /// Static, so it outlives scene loads; after a purchase it holds the new balance that was also
    /// saved to PlayerPrefs.
    /// </summary>
    public static int TotalEarningM = 1000;
    public GameObject Loading;
    public GameObject GunsObject;
    public Image M1991_img;
    public Image Machinegun_img;
    public Image Ak47_img;
    /// <summary>
    /// Read by Previous and Next together with the saved flag; the Buy button can appear only while
    /// this value is zero.
    /// </summary>
    public static int machinegun;
    public static int ak47;
   
    
   /// <summary>
   /// Prices in the same units as the saved balance; Buy_Weapon subtracts these exact values.
   /// </summary>
   private int priceofmachinegun=300;
   private int priceofAk47=1200;

    public static int Grenades_Total;




    void Start()
    {
        PriceOfMachingun.gameObject.SetActive(false);
        PriceOfAk47.gameObject.SetActive(false);
        Buy.gameObject.SetActive(false);
        // An unset balance reads as 0 here.
        TotalEarning.text = "$ " + PlayerPrefs.GetInt("TotalEarning");

        // Guns[0] is read below, so this object needs at least one child.
        Guns = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            Guns[i] = transform.GetChild(i).gameObject;
        }

        foreach (GameObject go in Guns)
            go.gameObject.SetActive(false);

        if (Guns[0]) Guns[0].gameObject.SetActive(true);
    }

    void Update()
    {
    }

    public void Back_Btn_GunSelction()
    {
        SoundManager.Play();
        mainmenu_.gameObject.SetActive(true);
        gunselection.gameObject.SetActive(false);

    }
    public void OnLoading()
    {
        this.Loading.SetActive(true);
        GunsObject.SetActive(false);
    }

    public void Previous()
    {
        SoundManager.Play();
        Guns[index].gameObject.SetActive(false);
        index--;
        // Wraps to the last gun; with three guns, Previous from 0 gives -1 and then 2.
        if (index < 0) index = Guns.Length - 1;



        if (index == 1)
        {
          
            M1991_img.gameObject.SetActive(false);
            Machinegun_img.gameObject.SetActive(true);
            Ak47_img.gameObject.SetActive(false);
            // If the static flag is nonzero while the saved flag is not 1, neither branch runs and
            // the buttons keep their previous state.
            if (machinegun == 0 && PlayerPrefs.GetInt("machinegun") != 1)
            {
                PriceOfMachingun.gameObject.SetActive(true);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("machinegun") == 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
            }
        }
        if (index == 2)
        {
            M1991_img.gameObject.SetActive(false);
            Machinegun_img.gameObject.SetActive(false);
            Ak47_img.gameObject.SetActive(true);
            if (ak47 == 0 && PlayerPrefs.GetInt("ak47") != 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(true);
                Buy.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("ak47") == 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
            }
        }
        // The starting gun needs no purchase, so only Select is offered.
        if (index == 0)
        {
            PriceOfMachingun.gameObject.SetActive(false);
            PriceOfAk47.gameObject.SetActive(false);
            Buy.gameObject.SetActive(false);
            select.gameObject.SetActive(true);
            M1991_img.gameObject.SetActive(true);
            Machinegun_img.gameObject.SetActive(false);
            Ak47_img.gameObject.SetActive(false);
        }
        // Positions above 2 match no branch, so the images and buttons keep their earlier state
        // and only the model changes.
        Guns[index].gameObject.SetActive(true);
    }

    public void Next()
    {

        SoundManager.Play();
        Guns[index].gameObject.SetActive(false);
        index++;
        // Wraps to the first gun; with three guns, Next from 2 gives 3, which equals the length,
        // so it becomes 0.
        if (index == Guns.Length) index = 0;


        
        if (index == 1)
        {
            M1991_img.gameObject.SetActive(false);
            Machinegun_img.gameObject.SetActive(true);
            Ak47_img.gameObject.SetActive(false);
            if (machinegun == 0 && PlayerPrefs.GetInt("machinegun") != 1)
            {
                PriceOfMachingun.gameObject.SetActive(true);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("machinegun") == 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
            }
        }
        if (index == 2)
        {
            M1991_img.gameObject.SetActive(false);
            Machinegun_img.gameObject.SetActive(false);
            Ak47_img.gameObject.SetActive(true);
            if (ak47 == 0 && PlayerPrefs.GetInt("ak47") != 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(true);
                Buy.gameObject.SetActive(true);
                select.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("ak47") == 1)
            {
                PriceOfMachingun.gameObject.SetActive(false);
                PriceOfAk47.gameObject.SetActive(false);
                Buy.gameObject.SetActive(false);
                select.gameObject.SetActive(true);
            }
        }
        if (index == 0)
        {
            PriceOfMachingun.gameObject.SetActive(false);
            PriceOfAk47.gameObject.SetActive(false);
            Buy.gameObject.SetActive(false);
            select.gameObject.SetActive(true);
            M1991_img.gameObject.SetActive(true);
            Machinegun_img.gameObject.SetActive(false);
            Ak47_img.gameObject.SetActive(false);
        }
        Guns[index].gameObject.SetActive(true);
    }
    public void SelectWeapon()
    {
        SoundManager.Play();
        // The chosen gun is passed on only through this saved index.
        PlayerPrefs.SetInt("GunIndex", index);
        SceneManager.LoadScene("LevelSelection");
    }

    /// <summary>
    /// Buys the gun shown, the machine gun at index 1 or the AK47 at index 2, if it is unowned and
    /// affordable. Example: 1600 with the AK47 shown becomes 400.
    /// </summary>
    public void Buy_Weapon()
    {

        SoundManager.Play();
       
        // The outer gate uses the shown gun's price. Below it the not-enough image shows.
        if(PlayerPrefs.GetInt("TotalEarning")>= (index == 2 ? priceofAk47 : priceofmachinegun)){
            
            // A saved flag of 0 means not owned, so an owned gun is not charged again. Example: a
            // balance of 500 with the machine gun shown leaves 200 and sets "machinegun" to 1.
            // With the starting gun shown, neither inner branch matches and nothing is charged.
            if (index == 1 && PlayerPrefs.GetInt("TotalEarning") >= priceofmachinegun && PlayerPrefs.GetInt("machinegun") == 0)
            {
                Debug.Log("TotalEarning >= priceofmachinegun");
                select.gameObject.SetActive(true);
                Buy.gameObject.SetActive(false);
                PriceOfMachingun.gameObject.SetActive(false);
                PlayerPrefs.SetInt("machinegun", 1);
                TotalEarningM = PlayerPrefs.GetInt("TotalEarning") - priceofmachinegun;
                PlayerPrefs.SetInt("TotalEarning", TotalEarningM);
                // This label is overwritten by the final assignment at the end of the method,
                // which uses the "$ " format.
                TotalEarning.text ="$" + PlayerPrefs.GetInt("TotalEarning").ToString();

            }
            if (index == 2 && PlayerPrefs.GetInt("TotalEarning") >= priceofAk47 && PlayerPrefs.GetInt("ak47") == 0)
            {
                

                if (PlayerPrefs.GetInt("TotalEarning") >= priceofAk47)
                {
                    Debug.Log("TotalEarning >= priceofAk47");
                    select.gameObject.SetActive(true);
                    Buy.gameObject.SetActive(false);
                    PriceOfAk47.gameObject.SetActive(false);
                    PlayerPrefs.SetInt("ak47", 1);
                    TotalEarningM = PlayerPrefs.GetInt("TotalEarning") - priceofAk47;
                    PlayerPrefs.SetInt("TotalEarning", TotalEarningM);

                    TotalEarning.text ="$" + PlayerPrefs.GetInt("TotalEarning").ToString();

                }
            }
            
        }else{
            
             NoEnoughCoins.gameObject.SetActive(true);
            
        }
        // Started on every press, whether or not a gun was bought, so the not-enough image hides
        // one second after it appears. The coroutine is found by name, so LessCoins must keep that
        // name.
        StartCoroutine("LessCoins");
       
        // Runs on every path, so the label matches the saved balance even when nothing was bought.
        TotalEarning.text= "$ "+ PlayerPrefs.GetInt("TotalEarning");

    }

    IEnumerator LessCoins()
    {
        yield return new WaitForSeconds(1f);
        NoEnoughCoins.gameObject.SetActive(false);
    }
 
}
