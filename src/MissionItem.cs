/*
 * Serializable mission entry: an integer value plus a quantity.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionItem
{
    public int enumValue;
    /// <summary>
    /// Range only bounds Inspector editing to 0–100, not values assigned in code.
    /// </summary>
    [Range(0, 100)]
    public int quantity;
}
