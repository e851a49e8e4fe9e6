// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent / UnityEvent<T0>, which keep the listeners added
// at run time (not copied by Instantiate, as in Unity) and call them in order on Invoke.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] List<Delegate> m_Calls;

		internal List<Delegate> Calls { get { return m_Calls ?? (m_Calls = new List<Delegate>()); } }

		public void RemoveAllListeners() { Calls.Clear(); }

		protected void AddCall(Delegate call) { Calls.Add(call); }
		protected void RemoveCall(Delegate call) { Calls.Remove(call); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }

		public void Invoke()
		{
			foreach (Delegate d in Calls.ToArray()) ((UnityAction)d)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate d in Calls.ToArray()) ((UnityAction<T0>)d)(arg0);
		}
	}
}
