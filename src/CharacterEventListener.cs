using UnityEngine;

/// <summary>
/// Sits on a character model (hero avatar or enemy prefab): its animator, weapon and display
/// layer, and the combat animation triggers.
/// </summary>
public class CharacterEventListener : MonoBehaviour
{
	public enum CombatAnimTrigger
	{
		None,
		Damaged,
		Death,
		DeathLight,
		DeathRevive,
		Idle,
		Intro,
		ItemUse,
		TrapHit,
	}

	public enum DisplayLayer
	{
		Overworld,
		Overlay,
		Encounter,
	}

	public Animator m_Animator;
	public Weapon m_Weapon;
	public Transform m_WeaponHolder;
	public bool m_UseLightProbe;
	public bool m_UpdateOffscreen;
	public CharacterDummy m_Dummy;
	public OffscreenCamera m_OffscreenCamera;
	public DisplayLayer m_DisplayLayer;
	public CombatAnimTrigger m_LastTrigger;
	public bool m_DeathFadeReady;
	/// <summary>The enemy this model shows on the map (None for a hero).</summary>
	public GridEditor.FTK_enemyCombat.ID m_EnemyID = GridEditor.FTK_enemyCombat.ID.None;
	/// <summary>The map POI showing this model (an overworld enemy).</summary>
	public MiniHexInfo m_MiniHexInfo;
	/// <summary>The hero this avatar belongs to (null for an enemy).</summary>
	public CharacterOverworld m_CharacterOverworld;
	/// <summary>Uniform scale of the model when shown on the map.</summary>
	public float m_OverworldScale = 1f;
	/// <summary>Played when the model appears on its map hex.</summary>
	public AkEventID m_OverworldAppearSound;

	/// <summary>
	/// Finds the animator and the weapon under this model.
	/// </summary>
	public void RetrieveHolders()
	{
		if (m_Animator == null)
		{
			m_Animator = GetComponentInChildren<Animator>();
		}
		if (m_Weapon == null)
		{
			m_Weapon = GetComponentInChildren<Weapon>();
		}
		if (m_Weapon != null)
		{
			m_WeaponHolder = m_Weapon.transform.parent;
		}
	}

	/// <summary>
	/// Gives an enemy model the weapon of its combat table entry, unless it already carries one.
	/// </summary>
	public void AssignEnemyWeapon(string _enemyType)
	{
		if (m_Weapon != null)
		{
			return;
		}
		GridEditor.FTK_enemyCombat entry = GridEditor.TableManager.Instance.Get<GridEditor.FTK_enemyCombatDB>().GetEntryByStringID(_enemyType);
		if (entry != null && entry.m_WeaponAsset != null)
		{
			m_Weapon = Object.Instantiate<Weapon>(entry.m_WeaponAsset, transform);
		}
	}

	/// <summary>
	/// Sets the model up as the enemy of that type standing on a map hex: its id, animator and
	/// weapon holders (and the enemy's weapon when asked), on the overworld layer.
	/// </summary>
	public void InitializeOverworldHex(string _enemyType, bool _assignWeapon)
	{
		m_EnemyID = GridEditor.FTK_enemyCombat.GetEnum(_enemyType);
		RetrieveHolders();
		if (_assignWeapon)
		{
			AssignEnemyWeapon(_enemyType);
		}
		SetDisplayLayer(DisplayLayer.Overworld);
	}

	public void PlayOverworldAppearSound()
	{
		if (m_OverworldAppearSound != null && m_OverworldAppearSound.m_EventID != 0)
		{
			AudioManager.Instance.AudioEvent(m_OverworldAppearSound, gameObject);
		}
	}

	/// <summary>
	/// Puts the weapon object in this model's weapon holder (the model itself when it has none),
	/// snapped to the holder when asked; a weapon held before is hidden.
	/// </summary>
	public void AssignWeapon(GameObject _weapon, bool _snapToHolder)
	{
		RetrieveHolders();
		Weapon weapon = _weapon.GetComponent<Weapon>();
		if (m_Weapon != null && m_Weapon != weapon)
		{
			m_Weapon.gameObject.SetActive(false);
		}
		_weapon.transform.SetParent(m_WeaponHolder != null ? m_WeaponHolder : transform, !_snapToHolder);
		if (_snapToHolder)
		{
			_weapon.transform.localPosition = Vector3.zero;
			_weapon.transform.localRotation = Quaternion.identity;
		}
		_weapon.SetActive(true);
		m_Weapon = weapon;
	}

	public void SetDisplayLayer(DisplayLayer _layer, int _sub = 0)
	{
		m_DisplayLayer = _layer;
	}

	public void PrepareDeathFade()
	{
		m_DeathFadeReady = true;
	}

	public void SetVisible(bool _visible)
	{
		gameObject.SetActive(_visible);
	}

	public void OnWillRenderObject()
	{
		if (m_OffscreenCamera != null && !m_UpdateOffscreen)
		{
			m_UpdateOffscreen = true;
		}
	}

	/// <summary>
	/// Plays a combat animation: the trigger of that name on the animator.
	/// </summary>
	public void CombatTrigger(CombatAnimTrigger _trigger)
	{
		m_LastTrigger = _trigger;
		if (m_Animator != null && _trigger != CombatAnimTrigger.None)
		{
			m_Animator.SetTrigger(_trigger.ToString());
		}
	}
}
