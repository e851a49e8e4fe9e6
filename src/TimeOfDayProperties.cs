/*
 * Runs the day/night lighting cycle across game rounds. Start registers the object with FTKHub,
 * splits GameFlow's RoundsPerDay among the six phases in proportion to each phase's TimeAmount,
 * and precomputes per-round lighting, phase and UI colour tables. On a round change, SetTimeOfDay
 * or CheckUpdateLighting starts the LerpToTime coroutine, which blends the lighting now on screen
 * toward the round's table entry. m_InTransition and m_IsRoundUpdated keep a single coroutine
 * running and restart its blend if a round ends mid-way. Each frame's values pass through
 * LightingValues.ApplyToGame, which mixes in weather rain lighting before ApplyRaw writes lights,
 * ambient settings, water shader globals and Wwise RTPCs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

public class TimeOfDayProperties : FullInspector.BaseBehavior
{
    /// <summary>
    /// One full lighting state. Lerp and CopyFrom fill this instance and return it;
    /// RetrieveFromGame reads the live scene into it, and ApplyRaw writes it back out.
    /// </summary>
    [Serializable]
    public class LightingValues
    {
        public Color LightColor;
        public float Intensity;
        public float m_MoonIntensity;
        public float m_RealMoonIntensity;
        public float m_TownLightIntensity;
        public Vector3 Rotation;
        public Color SkyColor;
        public Color EquatorColor;
        public Color GroundColor;
        public float AmbientIntensity;

        public Color WaterReflectionColor;
        public float WaterShininess;

        public float DaySoundAmount;

        /// <summary>
        /// Overwrites every field with the blend of _from and _to; Unity's Lerp and Slerp clamp
        /// _alpha to 0..1, so 0 gives _from and 1 gives _to.
        /// </summary>
        public LightingValues Lerp(LightingValues _from, LightingValues _to, float _alpha)
        {
            LightColor = Color.Lerp(_from.LightColor, _to.LightColor, _alpha);
            Intensity = Mathf.Lerp(_from.Intensity, _to.Intensity, _alpha);
            m_MoonIntensity = Mathf.Lerp(_from.m_MoonIntensity, _to.m_MoonIntensity, _alpha);
            m_RealMoonIntensity = Mathf.Lerp(_from.m_RealMoonIntensity, _to.m_RealMoonIntensity, _alpha);
            m_TownLightIntensity = Mathf.Lerp(_from.m_TownLightIntensity, _to.m_TownLightIntensity, _alpha);
            // Rotation is blended as quaternions so angles take the short way round, e.g. 350° to
            // 10° passes through 0°, not 180°.
            Quaternion fromRot = Quaternion.Euler(_from.Rotation);
            Quaternion toRot = Quaternion.Euler(_to.Rotation);
            Quaternion rot = Quaternion.Slerp(fromRot, toRot, _alpha);
            Rotation = rot.eulerAngles;
            SkyColor = Color.Lerp(_from.SkyColor, _to.SkyColor, _alpha);
            GroundColor = Color.Lerp(_from.GroundColor, _to.GroundColor, _alpha);
            EquatorColor = Color.Lerp(_from.EquatorColor, _to.EquatorColor, _alpha);
            AmbientIntensity = Mathf.Lerp(_from.AmbientIntensity, _to.AmbientIntensity, _alpha);
            WaterReflectionColor = Color.Lerp(_from.WaterReflectionColor, _to.WaterReflectionColor, _alpha);
            WaterShininess = Mathf.Lerp(_from.WaterShininess, _to.WaterShininess, _alpha);
            DaySoundAmount = Mathf.Lerp(_from.DaySoundAmount, _to.DaySoundAmount, _alpha);


            return this;
        }

        /// <summary>
        /// Copies all thirteen fields; they are value types, so the two instances share nothing
        /// afterwards.
        /// </summary>
        public LightingValues CopyFrom(LightingValues _src)
        {
            LightColor = _src.LightColor;
            Intensity = _src.Intensity;
            m_MoonIntensity = _src.m_MoonIntensity;
            m_RealMoonIntensity = _src.m_RealMoonIntensity;
            m_TownLightIntensity = _src.m_TownLightIntensity;
            Rotation = _src.Rotation;
            SkyColor = _src.SkyColor;
            GroundColor = _src.GroundColor;
            EquatorColor = _src.EquatorColor;
            AmbientIntensity = _src.AmbientIntensity;
            WaterReflectionColor = _src.WaterReflectionColor;
            WaterShininess = _src.WaterShininess;
            DaySoundAmount = _src.DaySoundAmount;

            return this;
        }

        /// <summary>
        /// Snapshots what the scene currently shows, including indoor diorama ambient colours and
        /// moon intensities written elsewhere, so a blend can start from the visible state.
        /// </summary>
        public void RetrieveFromGame(TimeOfDayProperties _prop)
        {
            LightColor = _prop.m_Sun.color;
            Intensity = _prop.m_Sun.intensity;
            m_MoonIntensity = _prop.m_MoonLight.intensity;
            m_RealMoonIntensity = _prop.m_RealMoonLight.intensity;
            m_TownLightIntensity = _prop.m_TownLightIntensity;
            Rotation = _prop.m_Sun.transform.rotation.eulerAngles;
            SkyColor = RenderSettings.ambientSkyColor;
            GroundColor = RenderSettings.ambientGroundColor;
            EquatorColor = RenderSettings.ambientEquatorColor;
            AmbientIntensity = RenderSettings.ambientIntensity;
            WaterReflectionColor = _prop.m_WaterReflectionColor;
            WaterShininess = _prop.m_WaterShininess;
            DaySoundAmount = _prop.DaySoundAmount;
        }

        /// <summary>
        /// Writes the values straight to the lights, RenderSettings, shader globals and sound
        /// engine with no weather blending; ApplyToGame is the path that mixes rain in first.
        /// </summary>
        public void ApplyRaw(TimeOfDayProperties _prop)
        {
            _prop.m_Sun.color = LightColor;
            _prop.m_Sun.intensity = Intensity;
            _prop.m_MoonLight.intensity = m_MoonIntensity;
            _prop.m_RealMoonLight.intensity = m_RealMoonIntensity;
            _prop.m_Sun.transform.rotation = Quaternion.Euler(Rotation);
            // Trilight mode is forced because only that mode uses all of the sky, equator and
            // ground colours set below.
            RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
            RenderSettings.ambientSkyColor = SkyColor;
            RenderSettings.ambientGroundColor = GroundColor;
            RenderSettings.ambientEquatorColor = EquatorColor;
            RenderSettings.ambientIntensity = AmbientIntensity;
            _prop.m_WaterReflectionColor = WaterReflectionColor;
            _prop.m_WaterShininess = WaterShininess;
            Shader.SetGlobalColor("_ReflectColor", _prop.m_WaterReflectionColor);
            Shader.SetGlobalFloat("_Shininess", _prop.m_WaterShininess);
            // A light whose intensity is zero or less is disabled rather than left on at zero.
            _prop.m_Sun.enabled = Intensity > 0f;
            _prop.m_MoonLight.enabled = m_MoonIntensity > 0f;
            _prop.m_RealMoonLight.enabled = m_RealMoonIntensity > 0f;

            _prop.m_TownLightIntensity = m_TownLightIntensity;
            // The town manager is only touched while playing, so applying in edit mode just stores
            // the value.
            if (Application.isPlaying)
            {
                GameLogic.Instance.m_TownManager.SetTownLight(m_TownLightIntensity);
            }

            // Inside an active indoor diorama all three lights go off and the ambient comes from
            // the diorama, overriding what was written above.
            if (FTKHub.Instance.m_ActiveDiorama && FTKHub.Instance.m_ActiveDiorama.gameObject.activeSelf)
            {
                DioramaIndoor diaInside = FTKHub.Instance.m_ActiveDiorama.GetComponent<DioramaIndoor>();
                if (diaInside)
                {
                    FTKHub.Instance.m_TimeOfDayProperties.m_Sun.enabled = false;
                    FTKHub.Instance.m_TimeOfDayProperties.m_MoonLight.enabled = false;
                    FTKHub.Instance.m_TimeOfDayProperties.m_RealMoonLight.enabled = false;

                    RenderSettings.ambientSkyColor = diaInside.m_SkyColor;
                    RenderSettings.ambientGroundColor = diaInside.m_GroundColor;
                    RenderSettings.ambientEquatorColor = diaInside.m_EquatorColor;
                    RenderSettings.ambientIntensity = diaInside.m_AmbientIntensity;
                }
            }


            _prop.DaySoundAmount = DaySoundAmount;
            // Day and evening ambience are complementary, e.g. DaySoundAmount 70 sets day to 70
            // and evening to 30.
            AkSoundEngine.SetRTPCValue("AMB_DAY_VOLUME", DaySoundAmount);
            AkSoundEngine.SetRTPCValue("AMB_EVENING_VOLUME", 100 - DaySoundAmount);

            // Rain volume follows the weather transition alpha, scaled to 0..100, only while the
            // weather is changing; otherwise it is left as it is.
            if (GameLogic.Instance.m_WeatherManager.m_IsInTransition)
            {
                AkSoundEngine.SetRTPCValue("Amb_Rain_Volume", GameLogic.Instance.m_WeatherManager.m_TransitionAlpha * 100);
            }
        }

        /// <summary>
        /// Chooses the rain lighting for the situation, with Chaos weather taking priority over
        /// night, and blends this state toward it by the weather's transition alpha before
        /// applying.
        /// </summary>
        public void ApplyToGame(TimeOfDayProperties _prop)
        {
            WeatherManager wm = GameLogic.Instance.m_WeatherManager;

            LightingValues rainlighting = wm.m_DaytimeRainLighting;

            if(wm.m_CurrentGlobalWeather == WeatherManager.GlobalWeatherType.Chaos)
            {
                rainlighting = wm.m_ChaosRainLighting;
            } else if(FTKHub.Instance.m_TimeOfDayProperties.m_CurrentTOD == TimeOfDayProperties.TimeOfDay.Night)
            {
                rainlighting = wm.m_NighttimeRainLighting;
            }

            LightingValues LVToApply = new LightingValues();
            // With m_TransitionAlpha 0 the result equals this state; with 1 it equals the rain
            // lighting except for rotation.
            LVToApply.Lerp(this, rainlighting, wm.m_TransitionAlpha);
            // Rotation is restored so weather never moves the sun.
            LVToApply.Rotation = Rotation;

            LVToApply.ApplyRaw(_prop);
        }

    }
    /// <summary>
    /// TimeAmount is a relative weight; RoundSpan is the number of rounds the phase lasts, computed
    /// at Start.
    /// </summary>
    [Serializable]
    public class LightingDuration
    {
        public float TimeAmount;
        public int RoundSpan;
    }
    /// <summary>
    /// Pairs a phase's duration with the key lighting values it reaches at its last round.
    /// </summary>
    [Serializable]
    public class TODLightingValue
    {
        public LightingDuration m_LightingDuration;
        public LightingValues m_LightingValues;
    }
    /// <summary>
    /// Order matters: phases advance by +1 with Night wrapping to Dawn, and Dawn's value of 0 is
    /// tested directly.
    /// </summary>
    public enum TimeOfDay
    {
        Dawn,
        Morning,
        MidDay,
        Evening,
        Dusk,
        Night
    }
    /// <summary>
    /// Key lighting per phase. Start adjusts only the Night entry to fix rounding, and the
    /// per-round pass looks up each phase it walks through, so every phase reached needs an entry.
    /// </summary>
    public Dictionary<TimeOfDay, TODLightingValue> m_TODLightingValues;
    public Light m_Sun;
    public Light m_RealMoonLight;
    public Light m_MoonLight;

    /// <summary>
    /// Blend length in seconds; LerpToTime divides the accumulated Time.deltaTime by it.
    /// </summary>
    public float m_Transition;
    public TimeOfDay m_GameLevelStartTime;
    public TimeOfDay m_CurrentTOD;
    /// <summary>
    /// Kept as m_RoundCount modulo RoundsPerDay by LerpToTime, and set directly by
    /// HardSetTimeOfDay.
    /// </summary>
    public int m_TimeIndex; // Which round/index of the day are we at

    /// <summary>
    /// These runtime fields are written by ApplyRaw or CalculateLightingEachRound and are not saved
    /// with the object.
    /// </summary>
    [NonSerialized]
    public float m_WaterShininess;
    [NonSerialized]
    public float m_TownLightIntensity;

    /// <summary>
    /// The sun rotation that the night-to-dawn blend starts from, used instead of the sun's current
    /// rotation.
    /// </summary>
    public Vector3 m_PreDuskRotation;

    /// <summary>
    /// Tables indexed by round within the day, each RoundsPerDay long and built by
    /// CalculateLightingEachRound.
    /// </summary>
    [NonSerialized]
    public LightingValues[] m_LightingValuesEachRound;
    [NonSerialized]
    public TimeOfDay[] m_TimeOfDayForRound;
    [NonSerialized]
    public Color[] m_RoundColor;
    [NonSerialized]
    public Color m_WaterReflectionColor;
    [NonSerialized]
    public float DaySoundAmount;

    /// <summary>
    /// True while a LerpToTime coroutine runs; blocks starting a second one.
    /// </summary>
    private bool m_InTransition = false;
    /// <summary>
    /// Set by SetTimeOfDay during a blend so the running coroutine re-snapshots and restarts its
    /// timer.
    /// </summary>
    private bool m_IsRoundUpdated = false;

    public int mm_TransitionCycleValue = 1;

    // Use this for initialization
    void Start ()
    {
        // Registration comes first because ApplyRaw and other code reach this object through
        // FTKHub.
        FTKHub.Instance.m_TimeOfDayProperties = this; // Assign itself to FTKHub

            // Each phase gets a share of RoundsPerDay equal to its share of the total TimeAmount,
            // e.g. 3 of 12 with 8 rounds gives 2 rounds.
            float totalTime = 0f;
            foreach (TimeOfDay tod in m_TODLightingValues.Keys)
            {
                totalTime += m_TODLightingValues[tod].m_LightingDuration.TimeAmount;
            }
            foreach (TimeOfDay tod in m_TODLightingValues.Keys)
            {
                float percentage = m_TODLightingValues[tod].m_LightingDuration.TimeAmount / totalTime;
                m_TODLightingValues[tod].m_LightingDuration.RoundSpan = FTKUtil.RoundToInt(GameFlow.Instance.RoundsPerDay * percentage);
            }
            // Rounding can leave the sum off; only Night's span moves, by one per pass, until the
            // total matches. For example, six spans of 1 against 7 rounds raise Night to 2.
            int totalRoundSpans = GetTotalRoundSpans();
            while (totalRoundSpans != GameFlow.Instance.RoundsPerDay)
            {
            foreach (TimeOfDay tod in m_TODLightingValues.Keys)
            {
                if (tod == TimeOfDay.Night)
                {
                    if (totalRoundSpans > GameFlow.Instance.RoundsPerDay)
                    {
                        m_TODLightingValues[tod].m_LightingDuration.RoundSpan -= 1 ;
                    }
                    else
                    {
                        m_TODLightingValues[tod].m_LightingDuration.RoundSpan += 1 ;
                    }
                }
            }

            totalRoundSpans = GetTotalRoundSpans();

            }

            // Needs the final spans, since the tables walk through phases by RoundSpan.
            CalculateLightingEachRound();
    }

    /// <summary>
    /// Sum of all phases' RoundSpan values.
    /// </summary>
    private int GetTotalRoundSpans()
    {
        int totalRoundSpans = 0;
        foreach (TimeOfDay tod in m_TODLightingValues.Keys)
        {
            totalRoundSpans += m_TODLightingValues[tod].m_LightingDuration.RoundSpan;
        }
        return totalRoundSpans;
    }

    /// <summary>
    /// Fills the per-round tables by walking phases from m_GameLevelStartTime, spending RoundSpan
    /// rounds in each, then recomputes round colours around the midday peak.
    /// </summary>
    private void CalculateLightingEachRound()
    {
        m_LightingValuesEachRound = new LightingValues[GameFlow.Instance.RoundsPerDay];
        m_TimeOfDayForRound = new TimeOfDay[GameFlow.Instance.RoundsPerDay];
        m_RoundColor = new Color[GameFlow.Instance.RoundsPerDay];

        TimeOfDay currentToD = m_GameLevelStartTime;
        // Counts 1..RoundSpan within the current phase.
        int intervalCounter = 1;
        LightingValues prevLightingValue = new LightingValues();

        for (int i = 0; i < GameFlow.Instance.RoundsPerDay; i++)
        {
            m_LightingValuesEachRound[i] = new LightingValues();
            m_TimeOfDayForRound[i] = currentToD;

            // Seeds the blend start one step into the transition from the preceding phase (Night
            // before Dawn): with a start-phase span of 2 it is halfway between the two phases' key
            // values.
            if (i == 0)
            {
                int startTime = 0;
                if (m_GameLevelStartTime == 0)
                {
                    startTime = (int)TimeOfDay.Night;
                }
                else
                {
                    startTime = (int)m_GameLevelStartTime - 1;
                }
                float alpha = 1f / (m_TODLightingValues[m_GameLevelStartTime].m_LightingDuration.RoundSpan);
                prevLightingValue.Lerp(m_TODLightingValues[(TimeOfDay)startTime].m_LightingValues, m_TODLightingValues[m_GameLevelStartTime].m_LightingValues, alpha);
            }

            // Night rounds copy Night's key values with no blending.
            if (currentToD == TimeOfDay.Night)
            {
                m_LightingValuesEachRound[i].CopyFrom(m_TODLightingValues[TimeOfDay.Night].m_LightingValues);
                m_RoundColor[i] = VisualParams.Instance.m_NightColor;
            }
            else
            {
                // Each round blends from the previous round's result toward the phase key, so a
                // phase's last round (alpha 1) lands exactly on it. With span 3 moving 0 to 1:
                // 0.33, then 0.33+0.67×0.67≈0.78, then 1.
                float alpha = intervalCounter / (float)m_TODLightingValues[currentToD].m_LightingDuration.RoundSpan;
                m_LightingValuesEachRound[i].Lerp(prevLightingValue, m_TODLightingValues[currentToD].m_LightingValues, alpha);
                // Colours set here are all reassigned by the second pass below.
                if ((int)currentToD <= (int)TimeOfDay.MidDay)
                {
                    Color gradientC = Color.Lerp(VisualParams.Instance.m_DawnColor, VisualParams.Instance.m_MidDayColor, alpha);
                    m_RoundColor[i] = gradientC;

                }
                else
                {
                    Color gradientC = Color.Lerp(VisualParams.Instance.m_DawnColor, VisualParams.Instance.m_MidDayColor, alpha);
                    m_RoundColor[i] = gradientC;
                }
            }

            // The next round blends from this result.
            prevLightingValue.CopyFrom(m_LightingValuesEachRound[i]);

            intervalCounter++;
            // After RoundSpan rounds the phase advances, wrapping Night to Dawn.
            if (intervalCounter > m_TODLightingValues[currentToD].m_LightingDuration.RoundSpan)
            {
                intervalCounter = 1;
                if (currentToD == TimeOfDay.Night)
                {
                    currentToD = TimeOfDay.Dawn;
                }
                else
                {
                    currentToD = currentToD + 1;
                }
            }

        }

        // Finds the first MidDay round, the last round before the first Evening round and the last
        // round before the first Night round; any that is not found stays 0.
        int[] startEndIndexes = new int[3]; // next morning, midday, and evening
        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < m_TimeOfDayForRound.Length; j++)
            {
                if (i == 0)
                {
                    if (m_TimeOfDayForRound[j] == TimeOfDay.MidDay)
                    {
                        startEndIndexes[i] = j;
                        break;
                    }
                }
                else if (i == 1)
                {
                    if (j+1 < m_TimeOfDayForRound.Length && m_TimeOfDayForRound[j+1] == TimeOfDay.Evening)
                    {
                        startEndIndexes[i] = j;
                        break;
                    }
                }
                else
                {
                    if (j+1 < m_TimeOfDayForRound.Length && m_TimeOfDayForRound[j+1] == TimeOfDay.Night)
                    {
                        startEndIndexes[i] = j;
                        break;
                    }
                }
            }
        }

        // The colour peak sits mid-way through MidDay, e.g. MidDay at rounds 3 and 4 gives (3+4)/2
        // = 3 with integer division. toDEve is the number of rounds from there to the last
        // pre-night round.
        int toDMidDay = (startEndIndexes[0] + startEndIndexes[1])/2;
        int toDEve = startEndIndexes[2] - toDMidDay;

        currentToD = m_GameLevelStartTime;
        intervalCounter = 1;
        // Walks phases exactly as the first pass does, so currentToD matches
        // m_TimeOfDayForRound[i].
        for (int i = 0; i < GameFlow.Instance.RoundsPerDay; i++)
        {
            if (currentToD == TimeOfDay.Night)
            {
                m_RoundColor[i] = VisualParams.Instance.m_NightColor;
            }
            else
            {
                if(i <= toDMidDay)
                {
                    // Equals i / toDMidDay, rising from dawn colour at round 0 to midday colour at
                    // the peak, e.g. a peak of 3 gives alphas 0, 0.33, 0.67, 1.
                    float alpha = 1f - ((toDMidDay - i) / (float)toDMidDay) ;
                    Color gradientC = Color.Lerp(VisualParams.Instance.m_DawnColor, VisualParams.Instance.m_MidDayColor, alpha);
                    m_RoundColor[i] = gradientC;
                }
                else
                {
                    // Falls back toward dawn colour, reaching it toDEve rounds after the peak.
                    float alpha = (i - toDMidDay) / (float)toDEve;
                    Color gradientC = Color.Lerp(VisualParams.Instance.m_MidDayColor, VisualParams.Instance.m_DawnColor, alpha);
                    m_RoundColor[i] = gradientC;
                }
            }

            intervalCounter++;
            if (intervalCounter > m_TODLightingValues[currentToD].m_LightingDuration.RoundSpan)
            {
                intervalCounter = 1;
                if (currentToD == TimeOfDay.Night)
                {
                    currentToD = TimeOfDay.Dawn;
                }
                else
                {
                    currentToD = currentToD + 1;
                }
            }

        }

    }

    /// <summary>
    /// Reacts to the change from the displayed phase to the new round's phase, applies diorama
    /// overrides, then starts a blend or flags the running one to restart.
    /// </summary>
    public void SetTimeOfDay()
    {
        LightingValues currentSunValue = new LightingValues();
        currentSunValue.RetrieveFromGame(this);

        int newTimeIndex = GameFlow.Instance.TimeIndex;
        // m_CurrentTOD still holds the phase on screen; only the night-to-dawn change shows the
        // new-day alert here.
        if (m_CurrentTOD == TimeOfDay.Dusk && m_TimeOfDayForRound[newTimeIndex] == TimeOfDay.Night) // handled by the lerp
        {
        }
        else if (m_CurrentTOD == TimeOfDay.Night && m_TimeOfDayForRound[newTimeIndex] == TimeOfDay.Night) // handled by the lerp
        {
        }
        else if (m_CurrentTOD == TimeOfDay.Night && m_TimeOfDayForRound[newTimeIndex] == TimeOfDay.Dawn) // Night to sunrise - turn on 'news' panel
        {
            string message = FTKHub.Localized<Google2u.TextMisc>("STR_newDayBegun");
            FTKUI.Instance.DisplayMessageAlert(new string[] { message, string.Empty });
        }

        // Any active diorama turns the moon light off; an indoor one also turns off the sun and
        // real moon and supplies the ambient colours.
        if (FTKHub.Instance.m_ActiveDiorama && FTKHub.Instance.m_ActiveDiorama.gameObject.activeSelf)
        {
            FTKHub.Instance.m_TimeOfDayProperties.m_MoonLight.enabled = false;

            if (FTKHub.Instance.m_ActiveDiorama is DioramaIndoor)
            {
                DioramaIndoor diaInside = FTKHub.Instance.m_ActiveDiorama as DioramaIndoor;
                FTKHub.Instance.m_TimeOfDayProperties.m_Sun.enabled = false;
                FTKHub.Instance.m_TimeOfDayProperties.m_RealMoonLight.enabled = false;

                RenderSettings.ambientSkyColor = diaInside.m_SkyColor;
                RenderSettings.ambientGroundColor = diaInside.m_GroundColor;
                RenderSettings.ambientEquatorColor = diaInside.m_EquatorColor;
                RenderSettings.ambientIntensity = diaInside.m_AmbientIntensity;
            }
        }

        // A second coroutine is never started; the running one picks up the new round through
        // m_IsRoundUpdated.
        if (m_InTransition)
        {
            m_IsRoundUpdated = true;
        }
        else
        {
            StartCoroutine(LerpToTime());
        }
    }

    /// <summary>
    /// Starts a blend only if none is running; unlike SetTimeOfDay, it does not restart a running
    /// one.
    /// </summary>
    public void CheckUpdateLighting()
    {
        if (m_InTransition == false)
        {
            StartCoroutine(LerpToTime());
        }

    }

    /// <summary>
    /// Blends from the visible lighting to the current round's table entry over m_Transition
    /// seconds, one step per frame.
    /// </summary>
    private IEnumerator LerpToTime()
    {
        // Time-lapse mode replaces m_Transition with the time-lapse round time, and the change
        // persists after the blend.
        if(GameLogic.Instance.m_DayManager.m_IsTimeLapseMovie == true)
        {
            FTKHub.Instance.m_TimeOfDayProperties.m_Transition = GameLogic.Instance.m_DayManager.m_TimeLapseRoundTime;
        }

        // For example, round 23 with 10 rounds per day gives index 3.
        m_TimeIndex = GameFlow.Instance.m_RoundCount % GameFlow.Instance.RoundsPerDay;

        LightingValues currentSunValue = new LightingValues();
        currentSunValue.RetrieveFromGame(this);
        TimeOfDay currentTOD = m_CurrentTOD;

        LightingValues newSunValue = new LightingValues();
        float currentTime = 0f;
        m_InTransition = true;

        do
        {
            // After a round change mid-blend, the start point is re-read from the screen and the
            // timer is reset, so the new blend continues from what is shown without a jump.
            if (m_IsRoundUpdated)
            {
                currentSunValue.RetrieveFromGame(this);
                currentTOD = m_CurrentTOD;
                currentTime = 0f;
                m_IsRoundUpdated = false;
            }
            
            // For example, m_Transition of 2 s with 0.5 s elapsed gives 0.25.
            float alpha = Mathf.Clamp01(currentTime / m_Transition);
            // Recomputed each frame so the target follows the round count.
            m_TimeIndex = GameFlow.Instance.m_RoundCount % GameFlow.Instance.RoundsPerDay;
            newSunValue.Lerp(currentSunValue, m_LightingValuesEachRound[m_TimeIndex], alpha);


            // The local currentTOD keeps the phase the blend started from, so these checks compare
            // it with the target round's phase; from dusk to night the sun rotation stays at its
            // snapshot.
            if (currentTOD == TimeOfDay.Dusk && m_TimeOfDayForRound[m_TimeIndex] == TimeOfDay.Night) // dusk to night, fade in moon
            {   
                m_MoonLight.intensity = Mathf.Lerp(0, 1.18f, alpha);
                m_RealMoonLight.intensity = Mathf.Lerp(0, 1f, alpha);
                newSunValue.Rotation = currentSunValue.Rotation; // stay the same 
            }
            else if (currentTOD == TimeOfDay.Night && m_TimeOfDayForRound[m_TimeIndex] == TimeOfDay.Dawn) // Night to sunrise
            {
                m_RealMoonLight.intensity = Mathf.Lerp(1, 0, alpha);
                // The sun swings from m_PreDuskRotation rather than from its current rotation,
                // e.g. alpha 0.5 is halfway between it and the dawn round's rotation.
                newSunValue.Rotation = Quaternion.Slerp(Quaternion.Euler(m_PreDuskRotation), Quaternion.Euler(m_LightingValuesEachRound[m_TimeIndex].Rotation), alpha).eulerAngles;

            }
            else if (currentTOD == TimeOfDay.Dawn && m_TimeOfDayForRound[m_TimeIndex] == TimeOfDay.Morning)
            {
                m_MoonLight.intensity = Mathf.Lerp(1.18f, 0f, alpha);
            }
            else if (currentTOD == TimeOfDay.Morning)
            {
            }

            // Rain lighting is mixed in here every frame.
            newSunValue.ApplyToGame(this);


            // The shared phase switches to the target at once, so IsItNight and GetRoundsTillNight
            // see the new phase during the blend.
            m_CurrentTOD = m_TimeOfDayForRound[m_TimeIndex];

            // The loop runs one frame past alpha 1 and keeps going while the weather is
            // transitioning, so rain changes are still applied after the time blend ends.
            currentTime += Time.deltaTime;
            yield return null;

        } while (currentTime <= m_Transition || GameLogic.Instance.m_WeatherManager.IsInTransition() == true);

        m_InTransition = false;
        m_IsRoundUpdated = false;
        // Lands exactly on the table entry, with the current rain mix.
        m_LightingValuesEachRound[m_TimeIndex].ApplyToGame(this);
        m_CurrentTOD = m_TimeOfDayForRound[m_TimeIndex];
        // The final apply writes the night entry's rotation, so the sun is put back at the
        // rotation held during the blend.
        if (currentTOD == TimeOfDay.Dusk && m_TimeOfDayForRound[m_TimeIndex] == TimeOfDay.Night) // dusk to night, fade in moon
        {
            // rotation of sun is wrong due to side effect of lerping moon light :(
            m_Sun.transform.rotation = Quaternion.Euler(currentSunValue.Rotation);
        }
    }

    /// <summary>
    /// Index of the first Night round; 0 when there is none, which is also the answer for a table
    /// starting at night.
    /// </summary>
    public int GetFirstNightIndex()
    {
        for(int i = 0; i < m_TimeOfDayForRound.Length; ++i)
        {
            if (m_TimeOfDayForRound[i] == TimeOfDay.Night)
            {
                return i;
            }
        }
        return 0;
    }

    public bool IsFirstNightIndex()
    {
        return GameFlow.Instance.TimeIndex == GetFirstNightIndex();
    }

    /// <summary>
    /// Round 0 is the m_GameLevelStartTime phase, not necessarily Dawn.
    /// </summary>
    public bool IsFirstDayIndex()
    {
        return GameFlow.Instance.TimeIndex == 0;
    }

    /// <summary>
    /// Counts every non-Night entry from m_TimeIndex to the end of the table, the current round
    /// included, e.g. D,D,M,M,N,N at index 1 gives 3.
    /// </summary>
    public int GetRoundsTillNight()
    {
        if(m_CurrentTOD == TimeOfDay.Night)
        {
            return 0;
        }

        int count = 0;

        for (int i = m_TimeIndex; i < m_TimeOfDayForRound.Length; ++i)
        {
            if (m_TimeOfDayForRound[i] != TimeOfDay.Night)
            {
                count++;
            }
        }

        return count;
    }
  
    /// <summary>
    /// Rounds left after the current one up to the table's last index, e.g. 10 rounds at index 3
    /// gives 6.
    /// </summary>
    public int GetRoundsTillDusk()
    {
        return m_TimeOfDayForRound.Length-1 - m_TimeIndex;
    }

    /// <summary>
    /// Jumps to a round's lighting immediately, without a blend.
    /// </summary>
    public void HardSetTimeOfDay(int _timeIndex)
    {
        // Wraps past a day, e.g. 13 with 10 rounds gives 3; C#'s % keeps a negative sign, so the
        // input must be non-negative.
        _timeIndex = _timeIndex % GameFlow.Instance.RoundsPerDay;
        m_TimeIndex = _timeIndex;
        m_CurrentTOD = m_TimeOfDayForRound[_timeIndex];
        m_LightingValuesEachRound[_timeIndex].ApplyToGame(this);
        // Overrides the moon light's enabled state from ApplyRaw: on at night unless a diorama is
        // active, in which case it is left as set, and off by day.
        if (m_CurrentTOD == TimeOfDay.Night)
        {
            if (FTKHub.Instance.m_ActiveDiorama 
                && FTKHub.Instance.m_ActiveDiorama.gameObject.activeSelf)
            {
            }
            else
            {
                m_MoonLight.enabled = true;
            }
        }
        else
        {
            m_MoonLight.enabled = false;
        }
    }

    /// <summary>
    /// Applies a phase's key values rather than a round's, still with the rain mix, and leaves
    /// m_TimeIndex unchanged.
    /// </summary>
    public void PreviewSetTimeOfDay(TimeOfDay _tod)
    {
        m_CurrentTOD = _tod;
        m_TODLightingValues[_tod].m_LightingValues.ApplyToGame(this);
    }

    /// <summary>
    /// Also true while the GameCheat night flag is set.
    /// </summary>
    public bool IsItNight()
    {
        if (m_CurrentTOD == TimeOfDay.Night || GameCheat.Instance.m_IsNight)
        {
            return true;
        }
        return false;
    }

}
