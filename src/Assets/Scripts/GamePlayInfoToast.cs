/*
 * Toast that destroys itself seven seconds after it starts; DestroyToast can also be called to
 * remove it sooner.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayInfoToast : MonoBehaviour
{

    public static GamePlayInfoToast instance;

    public Text toastMessage;
   

    void Awake()
    {
        instance = this;
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(7);
        DestroyToast();

    }

    public void DestroyToast()
    {
        Destroy(gameObject);
    }

}
