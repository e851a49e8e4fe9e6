using UnityEngine;
using UnityEngine.UI;

namespace FTKHelp
{
	/// <summary>
	/// The end-game credits: shown over the overworld while the camera cycles the towns; the
	/// credits run m_CreditDuration seconds, then m_EndReached is set; a final click continues.
	/// </summary>
	public class CreditScreen : MonoBehaviour
	{
		static CreditScreen gCreditScreen;

		public float m_CameraTargetShift = 10f;
		public float m_CameraHeight = 60f;
		public float m_CreditWaitBlack = 0.5f;
		public float m_CreditWaitVisible = 4f;
		public float m_FadeTimeBlackToClear = 1f;
		public float m_FadeTimeClearToBlack = 1f;
		public float m_CreditDuration = 60f;
		public bool m_EndReached;
		public ContinueFSM m_AfterFinalClick;
		public Graphic m_FinalClickText;
		public Image m_EndGameImage;
		float m_Time;

		public static CreditScreen Instance
		{
			get
			{
				if (gCreditScreen == null)
				{
					gCreditScreen = FindObjectOfType<CreditScreen>();
				}
				return gCreditScreen;
			}
		}

		/// <summary>The screen wakes with the scene and is then hidden; the instance stays known while hidden.</summary>
		void Awake()
		{
			gCreditScreen = this;
		}

		public void ShowEndGame()
		{
			m_EndReached = false;
			m_Time = 0f;
			m_FinalClickText.gameObject.SetActive(false);
			m_EndGameImage.gameObject.SetActive(false);
			gameObject.SetActive(true);
		}

		public void Close()
		{
			gameObject.SetActive(false);
		}

		public void ScreenFade(Color _color, FTKUI.ScreenFadeInfo[] _infos)
		{
			FTKUI.Instance.ScreenFade(_color, _infos, false);
		}

		void Update()
		{
			m_Time += Time.deltaTime;
			if (m_Time >= m_CreditDuration)
			{
				m_EndReached = true;
			}
		}

		/// <summary>The player clicks once the credits are over.</summary>
		public void OnFinalClick()
		{
			if (m_AfterFinalClick != null)
			{
				m_AfterFinalClick.Continue(null);
			}
		}
	}
}
