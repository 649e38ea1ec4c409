/*
 * Key pickup that removes itself on Player contact and adds one to the itemSayisi count in
 * PlayerPrefs, which OyunKazanma checks for the win.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class KeyPickUp : MonoBehaviour
{
    public int itemSayisi;


    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {
            Destroy(this.gameObject);            
            PlayerPrefs.SetInt("itemSayisi", PlayerPrefs.GetInt("itemSayisi") + 1);
        }
    }    
}
