/*
 * Keeps the car's health in step with Globals.CarEnergy, reading it at start and lowering it on
 * each hit, and shows it on the slider tagged SliderCar. When health reaches zero, it spawns
 * DieHero1Car at the car's position and rotation. If Globals.InCar is 1 it also sets the mission
 * as failed, and then it destroys the car.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarHealth : MonoBehaviour
{
    public int currentHealthCar;
    public Slider healthSliderCar;
    public AudioClip deathClipCar;
    public GameObject DieHero1Car;
    Animator anim;
    AudioSource playerAudio;
    PlayerMovement playerMovement;
    bool isDead;
    bool damaged;
    public int startingHealthCar = 200;
    public float flashSpeedCar = 5f;
    public Color flashColourCar = new Color(1f, 0f, 0f, 0.1f);

    void Start()
    {

        anim = GetComponent<Animator> ();
        playerAudio = GetComponent<AudioSource> ();
        playerMovement = GetComponent<PlayerMovement> ();
        // Health comes from Globals.CarEnergy, so damage carries over between scenes; a wrecked
        // car starts again from startingHealthCar.
        if (Globals.CarEnergy <= 0)
            Globals.CarEnergy = startingHealthCar;
        currentHealthCar = Globals.CarEnergy;
        // The slider is looked up by tag at start, so the scene needs an object tagged SliderCar
        // that has a Slider component.
        healthSliderCar = GameObject.FindGameObjectWithTag ("SliderCar").GetComponent<Slider>();
   }


    void Update()
    {
        if (damaged) {

           }
        damaged = false;

    }


    public void TakeDamage(int amount)
    {
        damaged = true;

        currentHealthCar -= amount;
		// The global value is lowered by the same amount, so it can go below zero: 20 health hit
		// for 50 leaves -30, which the next Start resets to startingHealthCar.
		Globals.CarEnergy -= amount;

		healthSliderCar.value = currentHealthCar;

        // isDead makes Death run only once, even if more hits arrive before the destroyed object
        // is removed.
        if (currentHealthCar <= 0 && !isDead) {
            Death ();
        }
    }


    void Death()
    {

        isDead = true;
        GameObject DieHeroCar = Instantiate (DieHero1Car, gameObject.transform.position, Quaternion.identity) as GameObject;
        DieHeroCar.transform.rotation = transform.rotation;
		// Losing the car fails the mission only while the player is inside it.
		if (Globals.InCar == 1) {
			Globals.MissionFailed = 1;

		} 
		Destroy (gameObject);
    
    
    }


    public void RestartLevel()
    {
        Application.LoadLevel (Application.loadedLevel);
    }
}
