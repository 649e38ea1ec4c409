/*
 * Win check. Start unfreezes time and zeroes both PlayerPrefs counts. Update reads the counts
 * every frame and shows the end panel and freezes time when the key count reaches the target. Try
 * reloads the first scene and clears the counts.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;

public class OyunKazanma : MonoBehaviour
{
    public int itemSayisi;
    public int monsterSayisi;
    public GameObject endGamePanel;
    
    private void Start()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("itemSayisi", 0);
        PlayerPrefs.SetInt("monsterSayisi", 0);
    }
    
    // Update is called once per frame
    void Update()
    {
        itemSayisi = PlayerPrefs.GetInt("itemSayisi");
        monsterSayisi = PlayerPrefs.GetInt("monsterSayisi");
        // This is an exact match, so the win fires only while the key count equals 9.
        if (itemSayisi == 9)
        {
            endGamePanel.SetActive(true);
            Time.timeScale = 0f;
        }      
    }
    public void Try()
    {
        // LoadScene completes later, so the resets below still run, and the reloaded Start zeroes
        // the counts again.
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        PlayerPrefs.SetInt("itemSayisi", 0);
        PlayerPrefs.SetInt("monsterSayisi", 0);
    }
}
