/*
 * A serializable town setting: the number of side quests offered, defaulting to four.
 */
using UnityEngine;
using System;

[Serializable]
public class TownProperties
{
    public int m_SideQuestsAvailable = 4;
}
