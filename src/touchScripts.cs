/*
 * Runs the tap-to-attack loop against the enemy. Each frame it casts a ray from the first touch
 * that has just begun, and a hit on an object named "Capsule" costs the enemy 1 health, adds 50 to
 * the score, plays a sound and flashes a green overlay that then fades. Once health reaches zero,
 * all five animators get "death" and the app quits four seconds later. Score is static, so it can
 * be seeded from a string through UpdateVariable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Animations;

public class touchScripts : MonoBehaviour
{

    public Image enemyDamageImage;
    public Animator animator1;
    public Animator animator2;
    public Animator animator3;
    public Animator animator4;
    public Animator animator5;
    public bool damaged;
    public Slider enemyHealthSlider;
    public Text scoreText;

    private AudioSource enemyHurt;
    /// <summary>
    /// Static, so every instance of this component shares one score.
    /// </summary>
    private static int score;
    private bool deathTimer;
    private Color flashColorEnemy = new Color(0f, 1f, 0f, 0.1f);
    private float enemyHealth = 10;

    void Awake()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        enemyHealthSlider.value = enemyHealth;
        enemyHurt = GetComponent<AudioSource>();
    }

    public void UpdateVariable(string playerScore)
    {
        // Convert.ToInt32 throws on text that is not a whole number.
        score = Convert.ToInt32(playerScore);
        scoreText.text = score.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        //If damage done, turn effect to green
        if (damaged)
        {
            enemyDamageImage.color = flashColorEnemy;
        }
        else
        {
            enemyDamageImage.color = Color.Lerp(enemyDamageImage.color, Color.clear, 10 * Time.deltaTime);
        }
        // Cleared every frame, so the solid green shows only on the frame of a hit. Later frames
        // fade it toward clear by about 10*deltaTime of the remaining gap, roughly a sixth per
        // frame at 60 fps.
        damaged = false;

        //Check for death
        if(enemyHealth <= 0)
        {
            Debug.Log("Death");
            animator1.SetBool("death", true);
            animator2.SetBool("death", true);
            animator3.SetBool("death", true);
            animator4.SetBool("death", true);
            animator5.SetBool("death", true);
            // DeathTimer sets the flag after four seconds, and until then this branch repeats
            // every frame.
            StartCoroutine(DeathTimer());
            if(deathTimer)
            {
                Application.Quit();
            }
        }

        // Only the first touch is read, and only in its Began phase, so a held finger counts as
        // one hit.
        if (Input.touchCount > 0)
        {
            Touch tap = Input.GetTouch(0);

            //If screen is touched
            if (tap.phase == TouchPhase.Began)
            {
                Debug.Log("Touch");
                //Get the clicked object
                Ray ray = Camera.main.ScreenPointToRay(tap.position);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Check if the raycast hit the target capsule
                    if (hit.transform.name == "Capsule")
                    {
                        enemyHurt.Play();
                        Debug.Log(enemyHealth);
                        // From 10 health it takes ten hits to reach 0 and trigger death, which
                        // adds 500 to the score.
                        enemyHealth -= 1;
                        score = score + 50;
                        damaged = true;
                    }
                }
            }
        }
        // The slider and score text are refreshed every frame, including after UpdateVariable
        // changes the score.
        enemyHealthSlider.value = enemyHealth;
        scoreText.text = score.ToString();
    }

    private IEnumerator DeathTimer()
    {
        yield return new WaitForSeconds(4f);
        deathTimer = true;
    }
}
