/*
 * Unity component offering an OnActivateCommand message handler that takes a bool state.
 */
using UnityEngine;

public class ActivateCommandReceiver : MonoBehaviour
{
    private void OnActivateCommand(bool state)
    {
    }
}
