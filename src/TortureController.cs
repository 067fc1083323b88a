/*
 * Spawns the character prefab picked by the static sex index, applies the static face sprite, and
 * counts hits, playing a sound for each one. Shoot works through inst, which Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class TortureController : MonoBehaviour {

	public static Sprite sFace=null;

	public GameObject[] prefVictim;
	public static int sex=0;
	public Text txtHits;
	public AudioClip[] sndHit;
	public AudioSource aS;

	public static TortureController inst;

	static int hits=0;

	public Slider slider;

	void Awake () {
		inst=this;
		// hits is static, so it is reset here each time the scene loads.
		hits=0;
		Instantiate(prefVictim[sex]);

		if(sFace!=null)
			GameObject.FindWithTag("head").GetComponent<SpriteRenderer>().sprite=sFace;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void Shoot(){
		inst.AddHitPoint();
	}

	public void AddHitPoint(){
		// The prefix increment means the text shows the count with this hit included; 0 becomes 1.
		txtHits.text=string.Empty+(++hits);

		// The integer Random.Range excludes its upper bound, so any clip in the array can play.
		aS.PlayOneShot(sndHit[Random.Range(0,sndHit.Length)]);
	}

	public void SliderChanger(){
		GetMouseTouch.ForceChange(slider.value);
	}
}
