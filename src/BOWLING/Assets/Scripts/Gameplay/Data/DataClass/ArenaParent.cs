/*
 * Publishes the last ArenaParent to wake through a static instance.
 */
using UnityEngine;

public class ArenaParent : MonoBehaviour
{
    public static ArenaParent instance;

    private void Awake()
    {
        instance = this;
    }
}
