using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the game's messages to the player.
/// </summary>
public class UIHandler : MonoBehaviour
{
    public Text msgText;

    public void showMsg(string msg)
    {
        msgText.text = msg;
    }
}
