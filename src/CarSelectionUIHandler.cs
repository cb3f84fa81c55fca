using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Car selection page: buys cars with the saved coins and leaves for level selection with an owned
/// car.
/// </summary>
public class CarSelectionUIHandler : MonoBehaviour
{
    public static CarSelectionUIHandler staticscript;

    public int[] mi_carPrices;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    void Start()
    {
        if (SoundManager.staticscript != null)
            SoundManager.staticscript.CarSelectionPage();
    }

    /// <summary>
    /// _index starts at 0 and is the car's character in sv_prefVehiclesBought. A car already owned,
    /// or one that the coins don't cover, is left as it is.
    /// </summary>
    public void BuyVehicle(int _index)
    {
        string bought = PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought);
        int coins = PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned);

        if (bought[_index] == '1' || coins < mi_carPrices[_index])
        {
            Debug.Log("car " + (_index + 1) + " not bought");
            return;
        }

        PlayerPrefs.SetInt(StaticVariables.sv_iprefMoneyEarned, coins - mi_carPrices[_index]);
        PlayerPrefs.SetString(StaticVariables.sv_prefVehiclesBought, bought.Substring(0, _index) + "1" + bought.Substring(_index + 1));
        Debug.Log("car " + (_index + 1) + " bought");
    }

    /// <summary>
    /// Only an owned car goes on; car numbers start at 1.
    /// </summary>
    public void LoadLevelSelectionPage()
    {
        if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought)[StaticVariables.sv_iselectedCar - 1] == '1')
        {
            StaticVariables.sv_sLoadScene = "LevelSelection";
            SceneManager.LoadScene("LoadScene");
        }
        else
        {
            Debug.Log("car " + StaticVariables.sv_iselectedCar + " is locked");
        }
    }
}
