/*
 * Holds the Enable/Disable switch that is checked on settings such as the bot quit settings.
 */
using UnityEngine;

public class Feature : MonoBehaviour
{
    public enum Module
    {
        Enable,
        Disable
    }
}
