/*
 * A kick button on a player row: Set hides it unless the local client is master and the row
 * belongs to someone else, and a press closes the connection of the parent row's player.
 */
using UnityEngine;

public class PhotonCickPlayer : MonoBehaviour
{

    void Awake()
    {

    }

    void Start()
    {

    }

    public void Set(PhotonPlayerInformation owner)
    {
        if (!PhotonNetwork.isMasterClient)
            gameObject.SetActive(false);

        if (owner.player == PhotonNetwork.player)
            gameObject.SetActive(false);
    }

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            PhotonPlayerInformation owner = transform.parent.GetComponent<PhotonPlayerInformation>();

            if (owner.player != PhotonNetwork.player)
            {
                PhotonNetwork.CloseConnection(owner.player);
            }
        }
    }
}
