/*
 * Stores an ordered list of slots and places picked-up item assets into them. AddItem walks the
 * slots front to back and stops at the first one that accepts the item. A slot accepts the item if
 * it already holds that same asset, the item can stack and the slot is below the limit, or if the
 * slot is empty. AddItem returns false when no slot accepts it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Inventory", menuName = "Scriptable/Inventory")]
public class SCInventory : ScriptableObject
{
    public List<Slot> inventorySlots = new List<Slot>();
    /// <summary>
    /// Caps a stack at 4: adding to a stack of 3 makes 4 and marks the slot full.
    /// </summary>
    int stackLimit = 4;

    public bool AddItem(SCItem item)
    {
        foreach (Slot slot in inventorySlots)
        {
            if (slot.item == item)
            {
                if (slot.item.canStackable)
                {
                    if (slot.itemCount < stackLimit)
                    {
                        slot.itemCount += 1;
                        if (slot.itemCount >= stackLimit)
                        {
                            slot.isFull = true;
                        }
                        return true;
                    }
                }
            }
            else
            {
                // An empty slot that comes before a matching stack gets the item as a new stack,
                // because the loop returns at the first match.
                if (slot.itemCount == 0)
                {
                    slot.AddItemToSlot(item);
                    return true;
                }
            }
        }
        return false;
    }
}
