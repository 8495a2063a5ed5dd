/*
 * Shows or hides the room by switching its whole GameObject on or off.
 */
using UnityEngine;

public class RoomHandler : MonoBehaviour
{
    public void HideRoom()
    {
        gameObject.SetActive(false);
    }

    public void RevealRoom()
    {
        gameObject.SetActive(true);
    }
}
