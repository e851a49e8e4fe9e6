using UnityEngine;

/// <summary>The build's version and type (release or development; development turns on the cheats).</summary>
public class FTKVersion : MonoBehaviour
{
	public enum BuildType
	{
		Release,
		Development,
	}

	static FTKVersion gFTKVersion;

	public BuildType m_BuildType = BuildType.Release;
	public string m_Version = "1.3.0";
	public string m_Build = "0";

	public static FTKVersion Instance
	{
		get
		{
			// The scene is searched again whenever the cached instance is unset or has been
			// destroyed, since Unity treats a destroyed object as null here.
			if (gFTKVersion == null)
			{
				gFTKVersion = FindObjectOfType<FTKVersion>();
			}
			return gFTKVersion;
		}
	}

	public bool m_IsDevelopment
	{
		get { return m_BuildType == BuildType.Development; }
	}

	public string GetVersion()
	{
		return m_Version;
	}

	public string GetVersionFull()
	{
		return m_Version + "." + m_Build;
	}
}
