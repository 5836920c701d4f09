/*
 * Moves a car to the next spawn point in rotation and halves its velocity, reached through a
 * static instance that is found lazily in the scene. In multiplayer, only the client that owns the
 * car's NetworkRigidbody moves it.
 */
using UnityEngine;

public class PortalManager : MonoBehaviour
{
    public static PortalManager instance
    {
        get
        {
            // The first PortalManager found is cached; while none exists, every access searches
            // again.
            if (_instance == null)
            {
                _instance = FindObjectOfType<PortalManager>();
            }

            return _instance;
        }
    }

    private static PortalManager _instance;

    public Transform[] spawnPoints;
    int _lastSpawnPoint = -1;

    /// <summary>
    /// Each read advances the index and wraps to 0 after the last point, so with three points
    /// successive reads give 0, 1, 2, 0.
    /// </summary>
    int lastSpawnPoint
    {
        get
        {
            if (_lastSpawnPoint < spawnPoints.Length - 1)
            {
               _lastSpawnPoint++;
            }
            else
            {
                _lastSpawnPoint = 0;
            }

            return _lastSpawnPoint;
        }
    }

    public void TeleportCar(CarControl car)
    {
        if (car == null) { return; }

        NetworkRigidbody netRigidbody = car.gameObject.GetComponent<NetworkRigidbody>();
        if (netRigidbody == null) { return; }

        // A client that does not own the car returns early, so its spawn index does not advance.
        if (NetworkLobby.IsMultiplayer())
        {
            if (netRigidbody.IsMine)
            {
                Transform spawnPoint = spawnPoints[lastSpawnPoint];
                car.transform.position = spawnPoint.position;
                car.transform.rotation = spawnPoint.rotation;
                // Halving keeps the direction of travel and slows the car after teleporting.
                netRigidbody.rigidbody.velocity /= 2f;
            }
        }
        else
        {
            Transform spawnPoint = spawnPoints[lastSpawnPoint];
            car.transform.position = spawnPoint.position;
            car.transform.rotation = spawnPoint.rotation;
            netRigidbody.rigidbody.velocity /= 2f;
        }
    }
}
