/*
 * Fires a shot prefab at a random interval fixed in Start, aiming each shot slightly off forward
 * and tinting it with a random saturated color.
 */
using UnityEngine;

public class SpaceShip : MonoBehaviour {
	public float delayFire;
	private float maxDelayFire;
	public GameObject prefabShot;
	public Color colorRay;
	// Use this for initialization
	void Start () {
		maxDelayFire = Random.Range (0.4f, 0.8f);
		delayFire = maxDelayFire;
		// Each channel is 0 or 1, so rerolling black and white leaves six colors, such as red or
		// cyan.
		do
			colorRay = new Color (Random.Range (0, 2), Random.Range (0, 2), Random.Range (0, 2));
		while(colorRay == Color.black || colorRay == Color.white);
	}
	
	// Update is called once per frame
	void Update () {
		delayFire -= Time.deltaTime;
		if (delayFire <= 0) {
			delayFire = maxDelayFire;
			GameObject go = Instantiate(prefabShot, transform.position, transform.rotation);
			// Aims at a point 10 units ahead, shifted up to 3 units along up and right.
			go.transform.LookAt(transform.position + transform.forward * 10 + Random.Range(-3.0f,3.0f)*transform.up+ Random.Range(-3.0f,3.0f)*transform.right);
			go.GetComponent<ParticleSystem>().startColor = colorRay;
		}
	}
}
