/*
 * World pickup that carries an item asset for Inventory to read. When the Player touches it, it
 * destroys itself and adds one to the static keySayisi counter.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class Items : MonoBehaviour
{
    public static int keySayisi = 0;
    public SCItem item;  
    
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.transform.CompareTag("Player"))
        {          
            Destroy(this.gameObject);
            keySayisi ++;
            
        }
    }
    GameObject[] player;

    void Start()
    {
        player = GameObject.FindGameObjectsWithTag("Player");
    }
   
}
