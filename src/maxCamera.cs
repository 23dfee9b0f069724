/*
 * Drives a camera that orbits, pans and zooms around a target transform in each LateUpdate, easing
 * rotation, distance and target position toward desired values. Orbiting happens only while the
 * pointer lies inside rectScreen and outside the panButton's rectangle. Panning moves the target
 * and camera together. Whenever the target's renderer is not visible from the main camera, the
 * desired target position returns to where Init found it, so the target eases home.
 */
using UnityEngine;
 
/*
 * Figura que copia la forma de las cámaras de 3dsMax
 * Para mover por la escen con el ratón.
 */
[AddComponentMenu("Camera-Control/3dsMax Camera Style")]
public class maxCamera : MonoBehaviour
    {
        public bool OrbitEnable = true;
        public bool panEnable = true;
 
        public float distance = 5.0f;
        public Range DistanceZoom = new Range(0.3f, 20);
 
        public Vector2 rotacionSpeed = new Vector2(200.0f, 200.0f);
        public Range rotacionLimit = new Range(-80f, 80f);
 
        public Transform target;

	public Vector3 targetOffset;
        private float xDeg;
        private float yDeg;
        private float currentDistance;
        private float m_desiredDistance;

	public float panSpeed = 0.3f;
	public float panDampening = 5f;
	public Vector3 m_desiredPos;
	private Vector3 m_PosInitial;
	private Vector3 m_Pos;

        public int zoomRate = 40;
        public float zoomDampening = 5.0f;
 
		private Quaternion currentRotation;
        private Quaternion m_desiredRotation;
		private Quaternion rotation;
		private Vector3 position;

		public float DesiredDistance {
				get { return m_desiredDistance;}
				set { m_desiredDistance = value;}
		}

		public Rect rectScreen;
		private Rect m_rectScreen;

		public Transform panButton;
		public Rect postionWindow;
		private Rect m_postionWindow;

		/// <summary>
		/// Only x and y are copied, so the desired z keeps its current value.
		/// </summary>
		public Vector3 DesiredPosition {
				get { return m_desiredPos;}
				set { 
						   m_desiredPos.x = value.x;
					       m_desiredPos.y = value.y;
				      }
		}

		/// <summary>
		/// Setting this snaps transform.rotation at once, but xDeg and yDeg are left unchanged, so
		/// the next orbit drag builds its rotation from their old values.
		/// </summary>
		public Vector3 DesiredRotation {
				get { return m_desiredRotation.eulerAngles; }
				set {
						m_desiredRotation = Quaternion.Euler (value);
						rotation = m_desiredRotation;
						transform.rotation = rotation;
				}
		}

		private bool m_ZRPEnable = true;
		public bool ZRPEnable {
				get { return m_ZRPEnable; }
				set { m_ZRPEnable = value; }
		}

		Renderer m_renderer;

        void Start()
        {
                Init();
        }
 
        void OnEnable()
        {
                Init();
        }
 
        /// <summary>
        /// Runs from both Start and OnEnable. If no target is set, one is created distance units
        /// ahead of the camera, under the camera's parent. The distance is then re-measured from
        /// the actual positions, so the current and desired zoom start equal and the camera does
        /// not jump.
        /// </summary>
        public void Init()
        {
			if (!target)
			{
					GameObject go = new GameObject("Cam Target");
					go.transform.position = transform.position + (transform.forward * distance);
					target = go.transform;
					target.parent = transform.parent;
			}
 
			distance = Vector3.Distance(transform.position, target.position);
			currentDistance = distance;
			m_desiredDistance = distance;
 
			position = transform.position;
			rotation = transform.rotation;
			currentRotation = transform.rotation;
			m_desiredRotation = transform.rotation;
			
			xDeg = Vector3.Angle(Vector3.right, transform.right );
			yDeg = Vector3.Angle(Vector3.up, transform.up );

			m_desiredPos = target.position;
			m_PosInitial = target.position;

			// The target must have a parent holding a Renderer among its children, because
			// IsViewTarget reads that renderer every frame.
			m_renderer = target.parent.GetComponentInChildren<Renderer> ();
        }
 
        /*
         * Camera logic on LateUpdate to only update after all character movement logic has been handled. 
         */
        void LateUpdate()
        {
				if (m_ZRPEnable) {
						//Camera Zoom
						if (MyInputsHandler.GetMouseButton (2) && Input.GetKey (KeyCode.LeftAlt) && Input.GetKey (KeyCode.LeftControl)) {	
								// Scaling by the absolute distance makes zoom proportional:
								// distance 5, Mouse Y 1, deltaTime 0.02 and zoomRate 40 give 1
								// times 0.02 times 40 times 0.125 times 5 = 0.5 units.
								m_desiredDistance -= Input.GetAxis ("Mouse Y") * Time.deltaTime * zoomRate * 0.125f * Mathf.Abs (m_desiredDistance);
						}
 
 
						else if (OrbitEnable && MyInputsHandler.GetMouseButton (2)) {
								if (IsInScreen ()) {
										// Input is scaled by 0.02, so a Mouse X of 1 at speed 200
										// adds 4 degrees.
										xDeg += MyInputsHandler.GetAxis ("Mouse X") * rotacionSpeed.x * 0.02f;
										yDeg -= MyInputsHandler.GetAxis ("Mouse Y") * rotacionSpeed.y * 0.02f;
			
										////////OrbitAngle
			
										//Clamp the vertical axis for the orbit
										yDeg = ClampAngle (yDeg, rotacionLimit.Min, rotacionLimit.Max);
										// set camera rotation 
										m_desiredRotation = Quaternion.Euler (yDeg, xDeg, 0);
										currentRotation = transform.rotation;
			
										// Rotation is eased with zoomDampening rather than a rate
										// of its own.
										rotation = Quaternion.Lerp (currentRotation, m_desiredRotation, Time.deltaTime * zoomDampening);
										transform.rotation = rotation;
								}
							 } else if (panEnable && MyInputsHandler.GetMouseButton (1)) {
									SetTranslate (-MyInputsHandler.GetAxis ("Mouse X"), -MyInputsHandler.GetAxis ("Mouse Y"));
						} 
			
						// Reset only moves m_desiredPos; the lerp below then carries the target
						// back over several frames.
						if (!IsViewTarget ()) {
								Reset ();
						}
			
						target.position = Vector3.Lerp (target.position, m_desiredPos, Time.deltaTime * panDampening);
			
			
						m_desiredDistance -= MyInputsHandler.GetAxis ("Mouse ScrollWheel") * Time.deltaTime * zoomRate * Mathf.Abs (m_desiredDistance);
			
						m_desiredDistance = Mathf.Clamp (m_desiredDistance, DistanceZoom.Min, DistanceZoom.Max);
			
						currentDistance = Mathf.Lerp (currentDistance, m_desiredDistance, Time.deltaTime * zoomDampening);
			
			
						// calculate position based on the new currentDistance 
						position = target.position - (rotation * Vector3.forward * currentDistance + targetOffset);
						transform.position = position;
				}
        }

		/// <summary>
		/// Wraps by 360 at most once and then clamps, so -370 becomes -10 before Mathf.Clamp.
		/// </summary>
		private static float ClampAngle(float angle, float min, float max)
		{
		    if (angle < -360F)
		        angle += 360F;
		    if (angle > 360F)
		        angle -= 360F;
		    return Mathf.Clamp(angle, min, max);
		} 
 
        private bool IsViewTarget()
        {
				
				if (m_renderer.IsVisibleFrom (Camera.main)) {
						return true;
				} else {
						Debug.Log ("Not visible");
						return false;
				}
        }

		private void Reset()
		{
				m_desiredPos = m_PosInitial;
		}

		private bool IsInScreen()
		{
				m_rectScreen = GUIHelper.ScreenRect(rectScreen);

				if (panButton)
				{
						// Treats the pan button's world position as the centre of a rectangle the
						// size of its scale, so orbiting is skipped while the pointer is over it.
						postionWindow = GUIHelper.ScreenRect (new Rect (panButton.position.x - panButton.localScale.x * 0.5f, panButton.position.y - panButton.localScale.y * 0.5f, panButton.localScale.x, panButton.localScale.y));
						if (!postionWindow.Equals(m_postionWindow))	
						{
								m_postionWindow = postionWindow;
						}
						return m_rectScreen.Contains (Input.mousePosition) && !m_postionWindow.Contains (Input.mousePosition);
				}
				else
				{
						return m_rectScreen.Contains (Input.mousePosition);
				}

		}


	
		public void SetTranslate (float x, float y)
		{

				// Matching the target's rotation to the camera makes its local right the camera's
				// right, so target and camera move by the same vector and keep their offset.
				// Storing m_desiredPos afterwards stops LateUpdate's lerp from pulling the target
				// back.
				target.rotation = transform.rotation;

				target.Translate (Vector3.right * x *  panSpeed);
				target.Translate (transform.up * y *  panSpeed, Space.World);

				transform.Translate (Vector3.right * x *  panSpeed);
				transform.Translate (transform.up * y *  panSpeed, Space.World);

				m_desiredPos = target.position;
				
		}
    }
