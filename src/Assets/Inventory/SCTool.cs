/*
 * Tool item asset that adds a damage value to the shared item fields.
 */
using UnityEngine;
[CreateAssetMenu( fileName ="ToolItem", menuName = "Scriptable/Tool")]
public class SCTool : SCItem
{
    public int damage;
}
