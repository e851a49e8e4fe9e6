/*
 * Inspector settings that choose which towns receive staple quests, with a count shown only for
 * Random assignment.
 */
using UnityEngine;
using System;
using GridEditor;
using FullInspector;

[Serializable]
public class StapleQuestProperties
{
    public enum AssignTo
    {
        All,
        Capitals,
        NonCapitals,
        Random,
    }

    public AssignTo   m_AssignTo;
    [InspectorShowIf("IsAssignToRandom")]
    public int m_RandomAmount;

    private bool IsAssignToRandom { get { return m_AssignTo == AssignTo.Random; } }
}
