/*
 * Debug buttons that read integer indices from UI sliders and pass them to the Universe
 * component's remote-message methods to move or attack between suns and swarms. Each handler looks
 * up the sliders and the Universe component on every call. The slider objects and universe must be
 * assigned, since no handler checks for null.
 */
using UnityEngine;

public class UIDebugComm : MonoBehaviour {
	public GameObject InputSolarSystem1;
	public GameObject InputSolarSystem2;
	public GameObject InputSun1;
	public GameObject InputSun2;
	public GameObject InputSwarm1;
	public GameObject universe;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Sun1ToSun2(){
		// The (int) cast truncates, so a slider at 2.7 gives index 2.
		int soleSystem1 = (int)InputSolarSystem1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun1 = (int)InputSun1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun2 = (int)InputSun2.GetComponent<UnityEngine.UI.Slider>().value;
		
		universe.GetComponent <Universe> ().RemoteMessageMoveFromSunToSun (soleSystem1, sun1, sun2);
	}
	
	public void Sun1ToSunRnd(){
		int soleSystem1 = (int)InputSolarSystem1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun1 = (int)InputSun1.GetComponent<UnityEngine.UI.Slider>().value;
		// Picks a random point within radius 5 of the origin and passes it as the target in place
		// of a sun index.
		Vector2 rnd = Random.insideUnitCircle * 5;
		
		universe.GetComponent <Universe> ().RemoteMessageMoveFromSunToSun (soleSystem1, sun1, rnd);
	}
	
	public void AttackSun1ToSun2(){
		int soleSystem1 = (int)InputSolarSystem1.GetComponent<UnityEngine.UI.Slider>().value;
		int soleSystem2 = (int)InputSolarSystem2.GetComponent<UnityEngine.UI.Slider>().value;
		int sun1 = (int)InputSun1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun2 = (int)InputSun2.GetComponent<UnityEngine.UI.Slider>().value;
		
		// The arguments are the two system indices first, then the source sun and the target sun.
		universe.GetComponent <Universe> ().RemoteMessageAttackFromSunToSun (soleSystem1, soleSystem2, sun1, sun2);
	}
	
	public void Swarm1ToSun1(){
		int soleSystem1 = (int)InputSolarSystem1.GetComponent<UnityEngine.UI.Slider>().value;
		int swarm1 = (int)InputSwarm1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun1 = (int)InputSun1.GetComponent<UnityEngine.UI.Slider>().value;
		
		universe.GetComponent <Universe> ().RemoteMessageMoveSwarmToSun (soleSystem1, swarm1, sun1);
	}
	
	public void Swarm1ToSun2(){
		int soleSystem1 = (int)InputSolarSystem1.GetComponent<UnityEngine.UI.Slider>().value;
		int soleSystem2 = (int)InputSolarSystem2.GetComponent<UnityEngine.UI.Slider>().value;
		int swarm1 = (int)InputSwarm1.GetComponent<UnityEngine.UI.Slider>().value;
		int sun2 = (int)InputSun2.GetComponent<UnityEngine.UI.Slider>().value;
		
		// Passes both system indices, unlike Swarm1ToSun1, which uses only the first.
		universe.GetComponent <Universe> ().RemoteMessageMoveSwarmToEnemySun (soleSystem1, soleSystem2, swarm1, sun2);
	}
}
