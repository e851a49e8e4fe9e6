/*
 * Sets up a test scene that poses three players and an enemy inside one child diorama. Start hides
 * every other avatar, then activates the four characters and wires their event listeners.
 * PlaceCharacter then moves them onto the diorama's named targets, gives them weapons and turns
 * them toward each other. After that, Start shows the diorama, puts the camera at the "Start"
 * child of its CameraShotManager and moves the characters onto the Overlay layer. The static gIsOn
 * becomes true as soon as Start runs.
 */
using FullInspector;
using UnityEngine;

public class DioramaTesting : BaseBehavior<FullInspector.FullSerializerSerializer>
{
	public Camera m_Camera;

	public Transform m_Player1;

	public Transform m_Player2;

	public Transform m_Player3;

	public Transform m_Enemy;

	public Transform m_Player1Weapon;

	public Transform m_Player2Weapon;

	public Transform m_Player3Weapon;

	public Transform m_EnemyWeapon;

	public Transform m_Diorama;

	/// <summary>
	/// Index of the child of this transform that serves as the diorama; an index past the child
	/// count makes GetChild throw.
	/// </summary>
	public int m_DioramaIndex;

	public static bool gIsOn;

	public void PlaceCharacter()
	{
		Transform diorama = base.transform.GetChild(this.m_DioramaIndex);
		DioramaTesting.SetPosRot(this.m_Player1, diorama.Find("targets/Player 1_target"));
		DioramaTesting.SetPosRot(this.m_Player2, diorama.Find("targets/Player 2_target"));
		DioramaTesting.SetPosRot(this.m_Player3, diorama.Find("targets/Player 3_target"));
		DioramaTesting.SetPosRot(this.m_Enemy, diorama.Find("targets/enemy_target"));
		DioramaTesting.AssignWeapon(this.m_Player1, this.m_Player1Weapon);
		DioramaTesting.AssignWeapon(this.m_Player2, this.m_Player2Weapon);
		DioramaTesting.AssignWeapon(this.m_Player3, this.m_Player3Weapon);
		DioramaTesting.AssignWeapon(this.m_Enemy, this.m_EnemyWeapon);
		// FaceCharacter turns both transforms, so each of these calls also re-aims the enemy;
		// after the last call the enemy faces Player 1 and Player 1 faces the enemy.
		DioramaTesting.FaceCharacter(this.m_Player1, this.m_Enemy);
		DioramaTesting.FaceCharacter(this.m_Player2, this.m_Enemy);
		DioramaTesting.FaceCharacter(this.m_Player3, this.m_Enemy);
		DioramaTesting.FaceCharacter(this.m_Enemy, this.m_Player1);
	}

	/// <summary>
	/// Depth-first search that checks the node itself before its children and returns the first
	/// match, or null.
	/// </summary>
	private static Transform FindTransformRecursive(Transform _t, string _name)
	{
		if (_t.name == _name)
		{
			return _t;
		}
		for (int i = 0; i < _t.childCount; i++)
		{
			Transform found = DioramaTesting.FindTransformRecursive(_t.GetChild(i), _name);
			if (found)
			{
				return found;
			}
		}
		return null;
	}

	private static void AssignWeapon(Transform _avatar, Transform _weapon)
	{
		if (_avatar)
		{
			_avatar.gameObject.SetActive(true);
			if (_weapon)
			{
				// Takes the first listener found, inactive ones included; an avatar with none
				// throws on the index.
				CharacterEventListener characterEventListener = _avatar.GetComponentsInChildren<CharacterEventListener>(true)[0];
				characterEventListener.AssignWeapon(_weapon.gameObject, true);
			}
		}
	}

	private static void SetPosRot(Transform _t1, Transform _t2)
	{
		// Does nothing when either side is missing, so a target path the diorama lacks leaves that
		// character where it was.
		if (_t1 && _t2)
		{
			_t1.position = _t2.position;
			_t1.rotation = _t2.rotation;
		}
	}

	private static void FaceCharacter(Transform _t1, Transform _t2)
	{
		if (_t1 && _t2)
		{
			Vector3 vector = _t2.position - _t1.position;
			// Zeroing y keeps the turn horizontal, so a height difference between the two never
			// tilts a character.
			vector.y = 0f;
			_t1.forward = vector;
			vector = _t1.position - _t2.position;
			vector.y = 0f;
			_t2.forward = vector;
		}
	}

	private static void SetLayerToOverlay(Transform _root)
	{
		if (!_root)
		{
			return;
		}
		_root.gameObject.layer = LayerMask.NameToLayer("Overlay");
		for (int i = 0; i < _root.childCount; i++)
		{
			DioramaTesting.SetLayerToOverlay(_root.GetChild(i));
		}
	}

	public void HideAllCharacter()
	{
		// Needs a scene object named "Avatars"; only its direct children are hidden, and the four
		// posed characters stay visible.
		GameObject avatars = GameObject.Find("Avatars");
		for (int i = 0; i < avatars.transform.childCount; i++)
		{
			Transform child = avatars.transform.GetChild(i);
			if (child != null && (child != this.m_Player1 && child != this.m_Player2 && child != this.m_Player3 && child != this.m_Enemy))
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	private void AssignEventListener(Transform _ch)
	{
		if (_ch)
		{
			_ch.gameObject.SetActive(true);
			_ch.GetComponent<CharacterDummy>().m_EventListener = _ch.GetComponentInChildren<CharacterEventListener>();
		}
	}

	private void Start()
	{
		DioramaTesting.gIsOn = true;
		Transform diorama = base.transform.GetChild(this.m_DioramaIndex);
		this.HideAllCharacter();
		this.AssignEventListener(this.m_Player1);
		this.AssignEventListener(this.m_Player2);
		this.AssignEventListener(this.m_Player3);
		this.AssignEventListener(this.m_Enemy);
		this.PlaceCharacter();
		diorama.gameObject.SetActive(true);
		CameraShotManager componentInChildren = diorama.GetComponentInChildren<CameraShotManager>();
		Transform cameraStart = componentInChildren.transform.Find("Start");
		if (this.m_Camera)
		{
			DioramaTesting.SetPosRot(this.m_Camera.transform, cameraStart);
		}
		DioramaTesting.SetLayerToOverlay(this.m_Player1);
		DioramaTesting.SetLayerToOverlay(this.m_Player2);
		DioramaTesting.SetLayerToOverlay(this.m_Player3);
		DioramaTesting.SetLayerToOverlay(this.m_Enemy);
	}

	private void Update()
	{
	}
}
