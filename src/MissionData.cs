/*
 * Unity asset holding an editable list of mission items.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionData : ScriptableObject
{
    public List<MissionItem> listItems = new List<MissionItem>();
}
