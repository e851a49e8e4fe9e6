using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DebugTests
{
	static void PressKey(Host _host, KeyCode _key)
	{
		Input.SetKey(_key, true);
		_host.Run(1);
		Input.SetKey(_key, false);
	}

	static void AssertNear(Vector3 _expected, Vector3 _actual)
	{
		Assert.True(Vector3.Distance(_expected, _actual) < 0.001f, "expected " + _expected + ", got " + _actual);
	}

	// J83: in a development build F5 hides the main canvas, the tooltips and the cursor (and stops the mouse hider);
	// F6 brings them back.
	[Fact]
	public void F5HidesAndF6RestoresTheUiInDevelopmentBuilds()
	{
		Host host = Host.Start();
		host.BuildGameCheat(true);
		host.Run(1);
		CanvasGroup canvas = FTKUI.Instance.m_MainCanvas.GetComponent<CanvasGroup>();
		CanvasGroup tips = uiToolTipManager.Instance.GetComponent<CanvasGroup>();
		PressKey(host, KeyCode.F5);
		host.Run(3);
		Assert.Equal(0f, canvas.alpha);
		Assert.Equal(0f, tips.alpha);
		Assert.False(MouseVisibility.Instance.enabled);
		Assert.False(Cursor.visible);
		PressKey(host, KeyCode.F6);
		Assert.Equal(1f, canvas.alpha);
		Assert.Equal(1f, tips.alpha);
		Assert.True(MouseVisibility.Instance.enabled);
		Assert.True(Cursor.visible);
	}

	// J83: a release build ignores F5.
	[Fact]
	public void F5DoesNothingInReleaseBuilds()
	{
		Host host = Host.Start();
		host.BuildGameCheat(false);
		host.Run(1);
		PressKey(host, KeyCode.F5);
		Assert.Equal(1f, FTKUI.Instance.m_MainCanvas.GetComponent<CanvasGroup>().alpha);
		Assert.True(MouseVisibility.Instance.enabled);
		Assert.True(Cursor.visible);
	}

	// J83: the cheat start stage is the game definition's stage named like m_StartGameAt (none for None or a
	// stage the definition lacks).
	[Fact]
	public void CheatStartStageIsTheStageNamedByStartGameAt()
	{
		Host host = Host.Start();
		GameCheat cheat = host.BuildGameCheat(true);
		Assert.Null(cheat.GetCheatStartStage());
		cheat.m_StartGameAt = GameDefinition.KillVexorStage.ActII;
		Assert.Same(GameDefinition.Instance.m_Stages["ActII"], GameCheat.Instance.GetCheatStartStage());
		foreach (GameDefinition.KillVexorStage stage in Enum.GetValues(typeof(GameDefinition.KillVexorStage)))
		{
			if (!GameDefinition.Instance.m_Stages.ContainsKey(stage.ToString()))
			{
				cheat.m_StartGameAt = stage;
				Assert.Null(cheat.GetCheatStartStage());
			}
		}
	}

	// J85: Start hides the other avatars, puts the four test characters on their diorama targets with their weapons,
	// turns them to face each other, moves the camera to the diorama's "Start" and sets them on the Overlay layer.
	[Fact]
	public void DioramaTestingPosesTheFourCharacters()
	{
		Host host = Host.Start();
		Transform other;
		DioramaTesting testing = host.BuildDioramaTesting(out other);
		host.Run(1);
		Transform diorama = testing.transform.GetChild(1);
		Transform targets = diorama.Find("targets");
		Assert.True(DioramaTesting.gIsOn);
		Assert.False(other.gameObject.activeSelf);
		Assert.True(diorama.gameObject.activeSelf);
		AssertNear(targets.Find("Player 1_target").position, testing.m_Player1.position);
		AssertNear(targets.Find("Player 2_target").position, testing.m_Player2.position);
		AssertNear(targets.Find("Player 3_target").position, testing.m_Player3.position);
		AssertNear(targets.Find("enemy_target").position, testing.m_Enemy.position);
		foreach (Transform player in new[] { testing.m_Player1, testing.m_Player2, testing.m_Player3 })
		{
			Vector3 toEnemy = testing.m_Enemy.position - player.position;
			toEnemy.y = 0f;
			AssertNear(toEnemy.normalized, player.forward);
		}
		Vector3 toPlayer1 = testing.m_Player1.position - testing.m_Enemy.position;
		toPlayer1.y = 0f;
		AssertNear(toPlayer1.normalized, testing.m_Enemy.forward);
		Assert.Same(testing.m_Player1.Find("Model"), testing.m_Player1Weapon.parent);
		Assert.Same(testing.m_EnemyWeapon.GetComponent<Weapon>(), testing.m_Enemy.GetComponentInChildren<CharacterEventListener>().m_Weapon);
		Assert.Same(testing.m_Player2.GetComponentInChildren<CharacterEventListener>(), testing.m_Player2.GetComponent<CharacterDummy>().m_EventListener);
		int overlay = LayerMask.NameToLayer("Overlay");
		Assert.Equal(overlay, testing.m_Player3.gameObject.layer);
		Assert.Equal(overlay, testing.m_Enemy.Find("Model").gameObject.layer);
		Assert.Equal(overlay, testing.m_Player3Weapon.gameObject.layer);
		Transform start = diorama.Find("CameraShotManager/Start");
		AssertNear(start.position, testing.m_Camera.transform.position);
		AssertNear(start.forward, testing.m_Camera.transform.forward);
	}

	// J86: isUpdate bakes the "regHex" markers' local positions (in child order) and the "townHex" one, destroys the
	// markers and says so; other children stay.
	[Fact]
	public void HexMarkersAreBakedIntoVectors()
	{
		Host host = Host.Start();
		HexVector3Array bake = host.BuildHexMarkers();
		host.Run(1);
		Assert.Null(bake.m_mmHexArrayVector3);
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			bake.isUpdate = true;
			host.Run(2);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Equal(new[] { new Vector3(1f, 0f, 0f), new Vector3(-1f, 0f, 0.5f), new Vector3(0.5f, 0f, -1f) }, bake.m_mmHexArrayVector3);
		Assert.Equal(new Vector3(0f, 0f, 2f), bake.m_mmTown_pos);
		Assert.False(bake.isUpdate);
		Assert.Equal(1, bake.transform.childCount);
		Assert.Equal("Mesh", bake.transform.GetChild(0).name);
		Assert.Contains("Vector3 array created!", log.ToString());
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
