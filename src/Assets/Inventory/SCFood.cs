/*
 * Food item asset that adds an energy value to the shared item fields.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "FoodItem", menuName = "Scriptable/Food")]
public class SCFood : SCItem
{
    public int energy;
}
