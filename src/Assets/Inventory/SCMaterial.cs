/*
 * Material item asset with no fields beyond the shared item ones.
 */
using UnityEngine;
[CreateAssetMenu(fileName = "MaterialItem", menuName = "Scriptable/Material")]
public class SCMaterial : SCItem
{
}
