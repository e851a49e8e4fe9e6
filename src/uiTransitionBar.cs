/*
 * Animates a bar made of two sliders. The main slider moves gradually toward the target, while the
 * change slider marks the span being gained or lost, and optional texts count along scaled by a
 * maximum integer. SetValue stops any running animation. It then jumps straight to the value when
 * the new or the current value is zero, or when the object is inactive; otherwise it starts the
 * Change coroutine from the main slider's current value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class uiTransitionBar : MonoBehaviour {

    public Slider m_MainSlider;
    public Slider m_ChangeSlider;

    /// <summary>
    /// Set by Change while it runs and cleared when it finishes or when SetValue begins.
    /// </summary>
    public bool m_CoroutineRunning = false;

    private float m_DestValue;
    private float m_StartValue;
    private float m_CurrentValue;
    private Coroutine m_Change;

    public void SetValue(float _val, Text[] _optionalText = null, int _intFinished = 0, int _maxInt = 0, bool _byPass = false)
    {
        m_CoroutineRunning = false;
        if (m_Change != null) StopCoroutine(m_Change);

        // Moves to or from zero without animation. The overlay is hidden and the texts show
        // _intFinished at once.
        if (_val == 0 || m_MainSlider.value == 0) 
        {
            m_MainSlider.value = _val;
            m_ChangeSlider.gameObject.SetActive(false);
            m_ChangeSlider.fillRect.gameObject.SetActive(false);      
            if (_optionalText != null)
            {
                for (int i = 0; i < _optionalText.Length; ++ i)
                {
                    _optionalText[i].text = _intFinished.ToString();
                }
            }
        }
        else
        {
            m_DestValue = _val;

            // An inactive object cannot run coroutines, so both sliders snap to the target.
            if (!gameObject.activeInHierarchy)
            {
                m_MainSlider.value = m_DestValue;
                m_ChangeSlider.value = m_DestValue;
            }
            else
            {
                if (!m_CoroutineRunning)
                {
                    m_StartValue = m_CurrentValue = m_MainSlider.value;
                    m_ChangeSlider.gameObject.SetActive(true);
                    m_ChangeSlider.fillRect.gameObject.SetActive(true);                                            
                    m_Change = StartCoroutine(Change(_optionalText, _intFinished, _maxInt, _byPass));
                }
            }
        }
    }

    void SetOptionalText(Text[] _optionalText, int _intDisplay)
    {
        if (_optionalText != null)
        {
            for (int i = 0; i < _optionalText.Length; ++ i)
            {
                _optionalText[i].text = _intDisplay.ToString();
            }
        }
    }

    /// <summary>
    /// Each frame m_CurrentValue moves by deltaTime times the rate, and the text shows
    /// RoundToInt(_maxInt * value). For example, with rate 0.5, going from 0.8 to 0.5 takes 0.6
    /// seconds, and with _maxInt 20 a value of 0.65 shows 13. _byPass snaps straight to the target.
    /// </summary>
    IEnumerator Change(Text[] _optionalText, int _intFinished, int _maxInt, bool _byPass)
    {        
        m_CoroutineRunning = true;

        while (m_CurrentValue != m_DestValue)
        {
            float rate = VisualParams.Instance.m_HealthTransitionRate;
            //byPassed to final respond
            if (_byPass)
            {               
                m_MainSlider.value = m_DestValue;
                m_ChangeSlider.value = m_DestValue; 
                break;
            }

            //healing health
            if (m_DestValue > m_CurrentValue)
            {                
                // The clamp stops exactly at the target, which ends the loop. The change slider
                // sits at the target, ahead of the main slider.
                m_CurrentValue = Mathf.Clamp(m_CurrentValue + Time.deltaTime * rate, 0.0f, m_DestValue);
                m_MainSlider.value = m_CurrentValue;
                m_ChangeSlider.value = m_DestValue;
                int intDisplay = FTKUtil.RoundToInt(_maxInt * m_CurrentValue);
                SetOptionalText(_optionalText, intDisplay);

                if (!m_CoroutineRunning)
                {
                    break;
                }
                yield return null;
            }
            //loosing health
            else
            {                
                // Clamped between the target and the start value. The change slider stays at the
                // start value, so it shows the amount lost.
                m_CurrentValue = Mathf.Clamp(m_CurrentValue - Time.deltaTime * rate, m_DestValue, m_StartValue);               
                m_MainSlider.value = m_CurrentValue;                
                m_ChangeSlider.value = m_StartValue;
                int intDisplay = FTKUtil.RoundToInt(_maxInt * m_CurrentValue);
                SetOptionalText(_optionalText, intDisplay);

                if (!m_CoroutineRunning)
                {
                    break;
                }
                yield return null;
            }
        }

        // The texts finish on the exact integer given by the caller rather than a rounded
        // fraction, and then the overlay is hidden.
        SetOptionalText(_optionalText, _intFinished);

        m_CoroutineRunning = false;
        m_ChangeSlider.gameObject.SetActive(false);
        m_ChangeSlider.fillRect.gameObject.SetActive(false);
    }

}
