/*
 * Player-side inventory and energy handling. Touching an Item-tagged object passes its asset to
 * SCInventory.AddItem, and the object is destroyed if a slot takes it. Pressing 1 spends one
 * energy from the monsterSayisi count in PlayerPrefs, which MonsterPickup fills. Spending energy
 * empties the last slot and gives a 5-second speed boost, and the energy text is refreshed every
 * frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UIElements;

public class Inventory : MonoBehaviour
{
    public SCInventory playerInventory;
    public PlayerMovment player;
    private float timer;
    public TextMeshProUGUI energyCount;
    int listObject;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovment>();
        ListCount();
    }
    private void Update()
    {      
        if(Input.GetKeyDown(KeyCode.Alpha1) && PlayerPrefs.GetInt("monsterSayisi") > 0)
        {
            timer = 5f;
            // The last slot is emptied by replacing it with a fresh Slot.
            playerInventory.inventorySlots[playerInventory.inventorySlots.Count - 1] = new Slot();
            player.moveSpeed = 7f;
            PlayerPrefs.SetInt("monsterSayisi", PlayerPrefs.GetInt("monsterSayisi") - 1);
        } 
        // timer keeps falling below zero, so speed is reset to 5 every frame once the 5-second
        // boost has run out.
        timer -= Time.deltaTime;
        if(timer < 0)
        {
            player.moveSpeed = 5f;
        }
        energyCount.text = PlayerPrefs.GetInt("monsterSayisi").ToString();
    }
    /// <summary>
    /// Adds the slot count to listObject, which starts at zero.
    /// </summary>
    void ListCount()
    {
        for(int i = 0; i < playerInventory.inventorySlots.Count; i++)
        {
           listObject++;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Item"))
        {
            // When AddItem returns false, the pickup stays in the scene.
            if (playerInventory.AddItem(other.gameObject.GetComponent<Items>().item))
            {
                Destroy(other.gameObject);
                listObject++;
            }
        }
    }
}
