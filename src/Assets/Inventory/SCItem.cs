/*
 * Base asset holding the name, description, stacking flag, icon and prefab that all item types
 * share.
 */
using UnityEngine;

public class SCItem : ScriptableObject
{
    public string itemName;
    public string itemDescription;
    public bool canStackable;
    public Sprite itemIcon;
    public GameObject itemPrefab;
}
