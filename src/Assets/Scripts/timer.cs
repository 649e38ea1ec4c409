/*
 * Counts seconds survived, shows the raw value, and saves it as bestScore in PlayerPrefs whenever
 * it beats the stored value.
 */
using System.Xml.Serialization;
using TMPro;
using UnityEngine;

public class timer : MonoBehaviour
{
    public TextMeshProUGUI textScore;
    float survivalTime;
    void Start()
    {
        
    }
    void Update()
    {
        survivalTime += Time.deltaTime;
        textScore.text = survivalTime.ToString();
        updateBestScore();
    }
    void updateBestScore()
    {
        // GetFloat returns 0 when no best score is saved, so the first frame stores one.
        if(PlayerPrefs.GetFloat("bestScore") < survivalTime)
        {
            PlayerPrefs.SetFloat("bestScore", survivalTime);
        }
    }
}
