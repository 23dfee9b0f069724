/*
 * Finds the first active object tagged iPad, iPhone and Android in Awake and leaves just one of
 * them active; a missing tag gives a null entry, which is skipped.
 */
using UnityEngine;

public class SelectPlatform : MonoBehaviour
{
	public enum Resolucion{Android, iPad_Retina, iPhone5};

	public Resolucion resol;
	
	
	private Resolucion m_resol;

	private GameObject[] children;


	void Awake()
	{
		children = new GameObject[3];
		children [0] = GameObject.FindGameObjectWithTag ("iPad");
		children [1] = GameObject.FindGameObjectWithTag ("iPhone");
		children [2] = GameObject.FindGameObjectWithTag ("Android");
		
		CheckPlatform ();
	}

	void CheckPlatform()
	{
		// The inspector's resol chooses the object left active.
		m_resol = resol;
			switch(m_resol)
			{
				case Resolucion.Android: 
					if(children[0])
						children[0].SetActive(false);
					if(children[1])
						children[1].SetActive(false);
					if(children[2])
						children[2].SetActive(true);
					break;
				case Resolucion.iPad_Retina: 
					if(children[0])
						children[0].SetActive(true);
					if(children[1])
						children[1].SetActive(false);
					if(children[2])
						children[2].SetActive(false);
					break;
				case Resolucion.iPhone5: 
					if(children[0])
						children[0].SetActive(false);
					if(children[1])
						children[1].SetActive(true);
					if(children[2])
						children[2].SetActive(false);
					break;
				default:
					break;
			}
	}

	static bool AlmostEqual(float value1, float value2, float epsilon)
	{
		// True when the values differ by at most epsilon: 1.0 and 1.05 with epsilon 0.1 give true.
		return Mathf.Abs(value1 - value2) <= epsilon; 
	}


	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{}
}
