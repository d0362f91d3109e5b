using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable so that paths and their ordered upgrades can be edited in the inspector.
/// </summary>
[System.Serializable]
public class UpgradePath
{
    public string name = "";
    public SpriteRenderer imageToChange; // The sprite that changes on purchase
    public List<Upgrade> upgrades;       // Each path has its own ordered list of upgrades
}
