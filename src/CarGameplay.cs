using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the level on the manager object, ends it, and keeps the player's coins, horn and speed
/// limit.
/// </summary>
public class CarGameplay : MonoBehaviour
{
    public enum Status
    {
        LOST
    }

    /// <summary>
    /// True while the level runs; the timer counts down only then.
    /// </summary>
    public static bool GameStart;

    /// <summary>
    /// 1-based level number.
    /// </summary>
    public int currentlevel = 1;

    /// <summary>
    /// Index into LoadTrain.Train of the train the player chose.
    /// </summary>
    public int selectedTrain;

    [HideInInspector]
    public GameObject[] parkingArea;

    [HideInInspector]
    public GameObject MainPlayer, EnemyTrain;

    public float speedLimit;
    public Text speedLimitText;

    [HideInInspector]
    public bool hornPressed, HornAreaActive;

    UIHandler uiHandler;

    void Start()
    {
        uiHandler = (UIHandler)FindObjectOfType(typeof(UIHandler));
        LoadTrain loadTrain = GetComponent<LoadTrain>();
        GetComponent<loadGameBg>().loadTrack();
        loadTrain.loadVehicle(selectedTrain, currentlevel - 1);
        loadTrain.LoadEnemyTrain();
        GameStart = true;
    }

    public void levelEndStatus(Status status)
    {
        GameStart = false;
        uiHandler.showMsg("Level " + status);
    }

    /// <summary>
    /// Takes the amount off the coins saved under "coins" and shows the deduction.
    /// </summary>
    public IEnumerator deductcoin(float amount, bool flag)
    {
        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - (int)amount);
        uiHandler.showMsg("-" + amount + " coins");
        yield break;
    }

    /// <summary>
    /// Arms the horn check when the train enters a horn zone.
    /// </summary>
    public void checkHorn()
    {
        HornAreaActive = true;
        hornPressed = false;
    }

    /// <summary>
    /// For the UI's horn button.
    /// </summary>
    public void blowHorn()
    {
        hornPressed = true;
    }

    public void updateSpeedLimit()
    {
        speedLimitText.text = speedLimit.ToString();
    }
}
