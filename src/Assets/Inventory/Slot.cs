/*
 * One inventory cell: the item asset, how many it holds, and whether it is full. AddItemToSlot
 * increments the count, so on an empty slot it becomes 1. A non-stackable item fills the slot at
 * once.
 */
using System;
using UnityEngine;
[Serializable]
public class Slot
{
    public bool isFull;
    public int itemCount;
    public SCItem item;

    public void AddItemToSlot(SCItem item)
    {
        this.item = item;
        if (!item.canStackable)
        {
            isFull = true;
        }
        itemCount += 1;
    }
    
}
