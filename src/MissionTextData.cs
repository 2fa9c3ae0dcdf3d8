/*
 * Unity asset holding an editable list of mission message entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionTextData : ScriptableObject
{
    public List<MissionText> listMsgs = new List<MissionText>();
}
