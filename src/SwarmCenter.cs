using UnityEngine;

public class SwarmCenter : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		 // Speed is in degrees per second around the local Y axis.
		 transform.Rotate(new Vector3(0,speed * Time.deltaTime,0));
	}
}
