using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] _args)
	{
		Host host = Host.Start();
		Camera cam = host.m_MainCamera.GetComponent<Camera>();
		Vector3 start = cam.transform.position;
		host.m_CameraShakeManager.CameraShake(1, cam);
		host.Run(3);
		Console.WriteLine("Camera shake: camera at " + start + " moved to " + cam.transform.position);
		host.RunSeconds(1.1f);
		Console.WriteLine("Camera shake over: camera back at " + cam.transform.position);
	}
}
