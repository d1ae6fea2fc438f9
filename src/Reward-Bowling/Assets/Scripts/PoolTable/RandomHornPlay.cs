/*
 * Plays a city car horn at random intervals, but only while the game state is GameRunning.
 */
using System.Collections;
using UnityEngine;

public class RandomHornPlay : MonoBehaviour
{
    private AudioSource audioSource;
    private AudioClip NYCityHorn;

    private void Start()
    {
        NYCityHorn = ObjectGenerator.LoadAudio("city_car_horn_ambk");
        audioSource = GetComponent<AudioSource>();
        StartCoroutine("PlayHorn");
    }

    private IEnumerator PlayHorn()
    {
        while (true)
        {
            // Integer Random.Range excludes the maximum, so the waits range from 30 to 59 seconds.
            int time = Random.Range(30, 60);
            yield return new WaitForSeconds(time);
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            {
                audioSource.PlayOneShot(NYCityHorn);
            }
            yield return null;
        }
    }

    private void OnDisable()
    {
        // Stopping by name works because the coroutine was started by its string name.
        StopCoroutine("PlayHorn");
    }
}
