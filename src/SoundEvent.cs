/*
 * Serializable holders that let inspector fields carry sound engine IDs for events, voice sets,
 * footsteps, body falls, cloth, shields and lute sounds, plus a bank selection entry.
 */
using UnityEngine;
using System;

[Serializable]
public class AkEventID
{
    public string m_WorkUnitPath;
    /// <summary>
    /// Stored as int. AudioManager casts it to uint when posting, and 0 marks a weapon override as
    /// unset.
    /// </summary>
    public int m_EventID;
}

[Serializable]
public class AkVoiceSetID
{
    public int m_VoiceSetID;
}

[Serializable]
public class AkFootStepID
{
    public int m_FootStepID;
}

[Serializable]
public class AkBodyFallID
{
    public int m_BodyFallID;
}

[Serializable]
public class AkClothID
{
    public int m_ClothID;
}

[Serializable]
public class AkShieldID
{
    public int m_ShieldID;
}

[Serializable]
public class AkLuteSoundID
{
    public int m_SoundID;
}

public class SoundEvent : MonoBehaviour
{
    public string m_Comment;
    public AkEventID m_AkEvent;
};

[Serializable]
public class SoundBankSelect
{
    public string m_SoundBankID;
    public bool m_IsLoad;
}
