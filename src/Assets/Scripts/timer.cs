using System.Xml.Serialization;
using TMPro;
using UnityEngine;

public class timer : MonoBehaviour
{
    public TextMeshProUGUI textScore;
    float timer2;
    void Start()
    {
        
    }
    void Update()
    {
        timer2 += Time.deltaTime;
        textScore.text = timer2.ToString();
        updateBestScore();
    }
    void updateBestScore()
    {
        if(PlayerPrefs.GetFloat("bestScore") < timer2)
        {
            PlayerPrefs.SetFloat("bestScore", timer2);
        }
    }
}
