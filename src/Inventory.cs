using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The IDs of the keys the player holds; a key opens the door with the same ID.
/// </summary>
public class Inventory : MonoBehaviour
{
    public List<int> keyIDs = new List<int>();

    public bool CheckKeyFromInventory(int doorID)
    {
        return keyIDs.Contains(doorID);
    }
}
