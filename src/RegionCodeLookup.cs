using System;
using System.Collections.Generic;

/// <summary>
/// The Photon regions in the order the region dropdown lists them, with their display names.
/// </summary>
[Serializable]
public class RegionCodeLookup
{
	public List<CloudRegionCode> m_RegionListOrder = new List<CloudRegionCode>
	{
		CloudRegionCode.us, CloudRegionCode.usw, CloudRegionCode.cae, CloudRegionCode.sa, CloudRegionCode.eu,
		CloudRegionCode.ru, CloudRegionCode.rue, CloudRegionCode.asia, CloudRegionCode.jp, CloudRegionCode.kr,
		CloudRegionCode.@in, CloudRegionCode.au,
	};

	static readonly Dictionary<CloudRegionCode, string> gNames = new Dictionary<CloudRegionCode, string>
	{
		{ CloudRegionCode.us, "US East" },
		{ CloudRegionCode.usw, "US West" },
		{ CloudRegionCode.cae, "Canada East" },
		{ CloudRegionCode.sa, "South America" },
		{ CloudRegionCode.eu, "Europe" },
		{ CloudRegionCode.ru, "Russia" },
		{ CloudRegionCode.rue, "Russia East" },
		{ CloudRegionCode.asia, "Asia" },
		{ CloudRegionCode.jp, "Japan" },
		{ CloudRegionCode.kr, "South Korea" },
		{ CloudRegionCode.@in, "India" },
		{ CloudRegionCode.au, "Australia" },
	};

	public string GetPhotonRegionString(CloudRegionCode _code)
	{
		string name;
		return gNames.TryGetValue(_code, out name) ? name : _code.ToString();
	}

	/// <summary>The dropdown index of the region; the first entry when it is not listed.</summary>
	public int GetDisplayIndex(CloudRegionCode _code)
	{
		int i = m_RegionListOrder.IndexOf(_code);
		return i < 0 ? 0 : i;
	}
}
