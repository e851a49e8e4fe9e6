// Stand-in plumbing for the player loop (no Unity counterpart): EngineModules.EndFrame() ends the frame for the module
// stand-ins (clears Input's down/up edges) and EngineModules.Reset() puts their static state back to a fresh start.
// EngineLoop.Step calls EndFrame at the end of each frame, EngineLoop.Reset calls Reset.
namespace UnityEngine
{
	public static class EngineModules
	{
		public static void EndFrame()
		{
			Input.EndFrame();
		}

		public static void Reset()
		{
			Input.Reset();
			Screen.width = 1920;
			Screen.height = 1080;
			Cursor.visible = true;
			RenderTexture.active = null;
			RenderSettings.Reset();
			Shader.ResetGlobals();
			Graphics.ResetCount();
			DynamicGI.ResetCount();
			Analytics.Analytics.SentEvents.Clear();
			SceneManagement.SceneManager.Reset();
			EventSystems.EventSystem.current = null;
		}
	}
}
