// Stand-in for UnityEngine.Rigidbody and ForceMode: no physics step runs, but the body keeps its kinematic flag,
// gravity flag and mass, and AddForce changes its velocity as the force mode says (over one fixed step for Force and
// Acceleration).
namespace UnityEngine
{
	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 velocity;

		const float FixedDeltaTime = 0.02f;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (FixedDeltaTime / mass); break;
				case ForceMode.Acceleration: velocity += force * FixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
	}
}
