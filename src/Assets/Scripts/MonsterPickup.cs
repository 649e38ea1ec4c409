/*
 * Energy pickup that removes itself on Player contact. It adds one to monsterSayisi in
 * PlayerPrefs, which Inventory spends, and shows the new count.
 */
using TMPro;
using UnityEngine;

public class MonsterPickup : MonoBehaviour
{
    public TextMeshProUGUI energyCount;
    public int monsterSayisi;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            Destroy(this.gameObject);
            PlayerPrefs.SetInt("monsterSayisi", PlayerPrefs.GetInt("monsterSayisi") + 1);
            energyCount.text = PlayerPrefs.GetInt("monsterSayisi").ToString();
        }
    }
}
