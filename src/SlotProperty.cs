/*
 * Shows one slot's icon during a roll. Show picks the combo image for a ghost preview, shown at
 * full size at once, or the result image, which starts at zero scale and is grown by the
 * SlotAnimation coroutine. It then tints the icon, sets the sprite for the slot value, plays a
 * sound and returns whether the value is a hit. The animation polls the slot system's m_Skip and
 * snaps to full size once it is set.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using GridEditor;
using Rewired;
using Photon;

public class SlotProperty : MonoBehaviour
{
    public Image m_result;
    public Image m_combo;

    public SlotProperty()
    {
        
    }

    public bool Show(SlotSystemBase _slotSystem, string _slotToShow, bool _isLast, bool _ghost, bool _deadSlot, bool _isFocused, bool _skip, bool _playSound)
    {
        Color col = Color.white;

        Transform t = m_combo.transform;
        Image img = m_combo;
        if (_ghost)
        {
            m_combo.gameObject.SetActive(true);
            m_result.gameObject.SetActive(false);
            t.localScale = Vector3.one;
        }
        else
        {
            m_result.gameObject.SetActive(true);
            t = m_result.transform;
            img = m_result;
            t.localScale = Vector3.zero;
        }

        img.enabled = true;

        // Focus tint wins, so a focused dead slot keeps its value instead of becoming "deadslot";
        // "miss" then overrides any tint.
        if (_isFocused)
        {
            col = VisualParams.Instance.m_ColorTints.m_Gold;
        }
        else if (_ghost || _deadSlot)
        {
            col = VisualParams.Instance.m_ColorTints.m_GhostSlotColor;
            if (_deadSlot)
            {
                _slotToShow = "deadslot";
            }
        }

        // Only these five values count as failures, so "deadslot" and every other value return
        // true and play the success sound.
        bool hit = true;

        if (_slotToShow == "miss")
        {
            col = VisualParams.Instance.m_ColorTints.m_MissedSlotColor;
            t.localScale = Vector3.one * VisualParams.Instance.m_SlotRollScale;
            hit = false;
        }
        else if (_slotToShow == "vexxed" || _slotToShow == "distract" || _slotToShow == "badweather" || _slotToShow == SlotSystemBase.RoyalDrollSlotValue)
        {
            hit = false;
        }

        if (_playSound && !_skip)
        {
            if (hit)
            {
                AudioManager.Instance.AudioEvent(_slotSystem.m_SlotSuccessSoundID);
            }
            else
            {
                AudioManager.Instance.AudioEvent(_slotSystem.m_SlotFailSoundID);
            }
        }

        img.color = col;
        img.sprite = FTKUI.Instance.GetSlotIconSprite(_slotToShow);

        // StartCoroutine needs an active object, so the slot is activated first; ghosts get no
        // animation.
        gameObject.SetActive(true);
        if (this.gameObject.activeSelf)
        {
            if (!_ghost)
            {
                StartCoroutine(SlotAnimation(_slotSystem));
            }
        }
        else
        {
            UnityEngine.Debug.Log(_slotSystem.gameObject.name + " is inactive but is trying to display slot value");
        }
        return hit;
    }

    private IEnumerator SlotAnimation(SlotSystemBase _slotSystem)
    {
        float stopTime = VisualParams.Instance.m_SlotEachAnimTime + Time.time;
        while (Time.time < stopTime && !_slotSystem.m_Skip)
        {
            // Runs from 0 to 1 over m_SlotEachAnimTime: with 0.5 s total and 0.3 s left it is 1 -
            // 0.6 = 0.4, and the curve value there sets both scale and alpha.
            float alpha = 1f - Mathf.Clamp01((stopTime - Time.time) / VisualParams.Instance.m_SlotEachAnimTime);
            float eval = VisualParams.Instance.m_SlotEachCurve.Evaluate(alpha);
            this.m_result.transform.localScale = new Vector3(eval, eval, eval);

            Color col = m_result.color;
            col.a = eval;
            m_result.color = col;

            yield return null;
        }

        // Reached on timeout or skip alike, leaving the icon at full size and opacity.
        this.m_result.transform.localScale = Vector3.one;

        Color end = m_result.color;
        end.a = 1;
        m_result.color = end;
    }
}
