using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map's scene data beyond generation: the cloud layer of a big hex (a puff with a collider on "Clouds" over each
/// tile), the weather manager's inspector values (lightning bolt prefab, bolt count, rain lighting), the volcano
/// eruption interval and the tile mesh, the lighting blend time and the volcano's shake level, all part of the main scene.
/// </summary>
public partial class Host
{
	/// <summary>The cloud layer, tile mesh, weather and volcano values the scene's inspectors held.</summary>
	public void BuildMapWeather()
	{
		Resources.RegisterPrefab("BigCloudPuffs", BuildCloudLayer);
		FTKHex.Instance.m_Clouds = Resources.Load<GameObject>("BigCloudPuffs");
		FTKHex.Instance.m_HexLandMesh = new Mesh();
		FTKHex.Instance.m_HexLandMaterial = new Material((Shader)null);

		Resources.RegisterPrefab("Lightning", () =>
		{
			GameObject go = new GameObject("Lightning");
			go.AddComponent<PhotonView>();
			go.AddComponent<LightningEffect>().m_LifeTime = 0.5f;
			return go;
		});
		WeatherManager weather = Object.FindObjectOfType<WeatherManager>();
		weather.m_LightningPrefab = Resources.Load<LightningEffect>("Lightning");
		weather.m_LightningCountRange = new Vector2(1f, 4f);
		weather.m_LightningDistanceToPlayer = 30f;
		weather.m_ChanceOfLightning = 0.3f;
		weather.m_DaytimeRainLighting = new TimeOfDayProperties.LightingValues { LightColor = Color.gray, Intensity = 0.5f, AmbientIntensity = 0.5f, DaySoundAmount = 50f };
		weather.m_NighttimeRainLighting = new TimeOfDayProperties.LightingValues { LightColor = Color.gray, Intensity = 0.1f, m_MoonIntensity = 0.3f, AmbientIntensity = 0.2f, m_TownLightIntensity = 1f };
		weather.m_ChaosRainLighting = new TimeOfDayProperties.LightingValues { LightColor = Color.red, Intensity = 0.3f, AmbientIntensity = 0.3f };

		FTKHub.Instance.m_TimeOfDayProperties.m_Transition = 2f;
		// The volcano's eruption shake (level 2).
		List<CameraShakeManager.CameraShakeInfo> shakes = new List<CameraShakeManager.CameraShakeInfo>(m_CameraShakeManager.m_CameraShakeLevels);
		shakes.Add(new CameraShakeManager.CameraShakeInfo { m_Duration = 1.5f, m_Magnitude = 0.8f, m_Smooth = 0.2f });
		m_CameraShakeManager.m_CameraShakeLevels = shakes.ToArray();

		VolcanoManager volcano = Object.FindObjectOfType<VolcanoManager>();
		volcano.m_EruptionMin = 2;
		volcano.m_EruptionMax = 4;
	}

	/// <summary>BigCloud with two MiniClouds (spheres on the "Clouds" layer) side by side over the centre, each wide enough
	/// for every tile of its big hex and none of the next (few puffs keep the map's cloud queries cheap).</summary>
	static GameObject BuildCloudLayer()
	{
		GameObject go = new GameObject("BigCloud");
		go.AddComponent<BigCloud>();
		for (int i = 0; i < 2; i++)
		{
			GameObject puff = new GameObject("MiniCloud");
			puff.layer = LayerMask.NameToLayer("Clouds");
			puff.transform.SetParent(go.transform, false);
			puff.transform.localPosition = new Vector3(i - 0.5f, 0f, 0f);
			puff.AddComponent<SphereCollider>().radius = 3.5f;
			puff.AddComponent<MiniCloud>();
		}
		return go;
	}
}
