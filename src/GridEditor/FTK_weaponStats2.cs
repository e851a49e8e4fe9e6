/*
 * Data record for a weapon item that extends FTK_itembase with slots, maximum damage, damage type,
 * skill test, damage gain, crit chance and attack flags. GetAttackDisplay returns a localized
 * attack label.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
[EnumStart(100000)]
public partial class FTK_weaponStats2 : FTK_itembase
{
public string m_AttackDisplay;
public int _slots;
public float _maxdmg;
[EnumFilter]
public DamageType _dmgtype;
[EnumFilter]
public SkillType _skilltest;
public float _dmggain;
public bool m_CanBreak;
public bool m_NoFocus;
public bool m_NoRegularAttack;
public float m_ChanceToCrit = 0.05f;

public enum DamageType
{
    none     = -1,
    physical = 0,
    magic    = 1,
}
/// <summary>
/// COUNT is 7, the number of real skills (values 0 to 6); it is not a skill itself.
/// </summary>
public enum SkillType
{
    none     = -1,
    toughness = 0,
    fortitude = 1,
    awareness = 2,
    vitality = 3,
    quickness = 4,
    talent = 5,
    luck = 6,
    COUNT = 7,
}

/// <summary>
/// m_AttackDisplay serves as the key passed to FTKHub.Localized for the TextMisc table.
/// </summary>
public string GetAttackDisplay()
{
    return FTKHub.Localized<Google2u.TextMisc>(m_AttackDisplay);
}

}


}
