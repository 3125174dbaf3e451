using UnityEngine;

/// <summary>
/// Lives on the manager object and hands the player's left/right control to the double track the
/// train is on.
/// </summary>
public class TrackChanger : MonoBehaviour
{
    /// <summary>
    /// The piece whose "DT" marker the train passed last; a "TCL" marker clears it.
    /// </summary>
    public GameObject doulTrack;

    /// <summary>
    /// For the UI's buttons: 1 is right, 2 is left.
    /// </summary>
    public void changeTrack(int direction)
    {
        if (doulTrack)
        {
            doulTrack.GetComponent<TrackColliderSwitch>().ChangeTrack(direction);
        }
    }
}
