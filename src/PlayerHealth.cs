/*
 * Keeps the player's health in step with Globals.PlayerEnergy, reading it at start and lowering it
 * on each hit, and shows it on the slider tagged Slider. When health reaches zero, it spawns
 * DieHero1 at the player's position and rotation, sets the mission as failed and destroys the
 * player object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    public int currentHealth;
    public Slider healthSlider;
    public AudioClip deathClip;
    public GameObject DieHero1;
    Animator anim;
    AudioSource playerAudio;
    PlayerMovement playerMovement;
    bool isDead;
    bool damaged;
    public int startingHealth = 500;
    public float flashSpeed = 5f;
    public Color flashColour = new Color(1f, 0f, 0f, 0.1f);

    void Start()
    {

        anim = GetComponent<Animator> ();
        playerAudio = GetComponent<AudioSource> ();
        playerMovement = GetComponent<PlayerMovement> ();
	    // Starts from Globals.PlayerEnergy, so health persists across scene loads; after a death
	    // it starts again from startingHealth.
	    if (Globals.PlayerEnergy <= 0)
	        Globals.PlayerEnergy = startingHealth;
	    currentHealth = Globals.PlayerEnergy;
        // The scene needs an object tagged Slider with a Slider component, or this lookup fails at
        // start.
        healthSlider = GameObject.FindGameObjectWithTag ("Slider").GetComponent<Slider>();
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

		currentHealth -= amount;
		// The global value can go negative, for example 30 health hit for 100 leaves -70, which
		// the next Start replaces with startingHealth.
		Globals.PlayerEnergy -= amount;

        healthSlider.value = currentHealth;

        // isDead makes Death run only once per object, even if more damage arrives in the same
        // frame.
        if (currentHealth <= 0 && !isDead) {
            Death ();
        }
    }


    void Death()
    {

        isDead = true;
        GameObject DieHero = Instantiate (DieHero1, gameObject.transform.position, Quaternion.identity) as GameObject;
        DieHero.transform.rotation = transform.rotation;
		Globals.MissionFailed = 1;
        Destroy (gameObject);
    
	 }


    public void RestartLevel()
    {
        Application.LoadLevel (Application.loadedLevel);
    }
}
