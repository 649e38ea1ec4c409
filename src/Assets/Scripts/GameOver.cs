/*
 * Shows the end-game panel and freezes game time when a Player-tagged collider enters this
 * trigger.
 */
using TMPro;
using UnityEngine;

public class GameOver : MonoBehaviour
{
    public TextMeshProUGUI textScore;
    public GameObject endGamePanel;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            endGamePanel.SetActive(true);
            // A time scale of 0 stops time-scaled updates until something sets it back to 1.
            Time.timeScale = 0f;
        }
    }
}
