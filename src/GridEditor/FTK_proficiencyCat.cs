/*
 * Data record that pairs a proficiency prefab with a no-parameter flag (true by default) and
 * custom parameter strings.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_proficiencyCat : GEDataBase
{
public ProficiencyBase m_ProficiencyPrefab;
public bool m_CanHaveNoParam = true;
public string[] m_CustomParams;


}


}
