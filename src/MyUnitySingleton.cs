using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {

	public MyUnitySingleton() {}

	private static MyUnitySingleton instance = null;

	public static MyUnitySingleton Instance {
		get {
			return instance;
		}
	}

	void Awake() {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
