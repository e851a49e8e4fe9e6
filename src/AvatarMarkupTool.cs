/*
 * Only holds two inspector-set character listeners, an avatar and a copy source.
 */
using UnityEngine;

public class AvatarMarkupTool : MonoBehaviour
{

    public CharacterEventListener m_Avatar;
    public CharacterEventListener m_CopyFrom;
}
