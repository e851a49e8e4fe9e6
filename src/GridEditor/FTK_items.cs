/*
 * Item record whose m_Useable override simply returns the serialized _useable flag.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_items : FTK_itembase
{
public bool _useable;


public override bool m_Useable { get{return _useable;} }


}


}
