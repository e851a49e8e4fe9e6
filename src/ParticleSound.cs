/*
 * Spawns one sound emitter per distinct particle position. Each frame it reads the live particles
 * and instantiates the prefab for positions not seen before, posting the event on the new emitter.
 * It then drops keys whose emitter was destroyed elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleSound : MonoBehaviour {

    public GameObject m_SoundObjPrefab;
    public AkEventID m_SoundEvent;

    /// <summary>
    /// Keyed by the printed world position; positions that print the same share one emitter.
    /// </summary>
    private Dictionary<string, GameObject> m_SoundObjects = new Dictionary<string, GameObject>();

    private ParticleSystem m_ParticleSystem;


	// Use this for initialization
	void Start ()
    {
        m_ParticleSystem = this.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        ParticleSystem.Particle[] particles = new ParticleSystem.Particle[m_ParticleSystem.particleCount];
        m_ParticleSystem.GetParticles( particles);

        foreach (ParticleSystem.Particle particle in particles)
        {
            // Round off unity vector3
            string key = (this.transform.position + particle.position).ToString();
            if (!m_SoundObjects.ContainsKey(key))
            {
                GameObject soundObject = GameObject.Instantiate( m_SoundObjPrefab);
                soundObject.transform.position = this.transform.position + particle.position;
                soundObject.transform.rotation = Quaternion.identity;
                m_SoundObjects[key] = soundObject;
                AudioManager.Instance.AudioEvent( m_SoundEvent, soundObject);
            }
        }

        // Cache on null sound objects
        List<string> removeKeys = new List<string>();
        // Destroyed objects compare equal to null. Their keys are removed after the loop, so such
        // a position can get a new emitter on the next frame.
        foreach (KeyValuePair<string, GameObject> pair in m_SoundObjects)
        {
            if(pair.Value == null)
            {
                removeKeys.Add(pair.Key);
            }
        }
        foreach (string key in removeKeys)
        {
            m_SoundObjects.Remove(key);
        }
	}
}
