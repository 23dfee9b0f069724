using UnityEngine;

/// <summary>
/// Holds a two-way slide between startPos and endPos. Activate alternates between enable and
/// disable, and each records the real-time start, sets a direction of 1 or -1 and clears m_done to
/// mark the move as pending.
/// </summary>
public class BaseGUI : MonoBehaviour
{
		public Vector3 startPos = new Vector3 (-1, 0, 0);
		public Vector3 endPos = new Vector3 (0, 0, 0);
		public float moveTime = 0.5f;

		protected Vector3 m_startPos = new Vector3 (-1, 0, 0);
		protected Vector3 m_endPos = new Vector3 (0, 0, 0);
		protected float m_moveTime;
		public bool activate;
	
		private bool m_click;
		protected bool m_done = true;

		protected int m_dir = 1;
	
		public bool state {
				get { return m_click; }
		}

		public virtual void Start ()
		{
				m_startPos = startPos;
				m_endPos = endPos;
				// Opening through Activate sets state, so the next Activate closes again.
				if (activate) {
						Activate ();
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		protected virtual void enable ()
		{
				m_done = false;
				m_moveTime = Time.realtimeSinceStartup;
				m_dir = 1;
		}

		protected virtual void disable ()
		{
				m_done = false;
				m_moveTime = Time.realtimeSinceStartup;
				m_dir = -1;
		}
	
		public void Activate ()
		{
				if (!m_click) {
						enable ();
				} else {
						disable ();
				}
				m_click = !m_click;
		}
}
