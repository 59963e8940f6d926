/*
 * Simulates the enemy hitting the player on a fixed timer. Every 2.5 seconds UserHurt removes 0.1
 * health, flashes a red overlay and sets "attack" on five animators. Once 0.522 seconds have
 * passed since that hit, the animators switch back to "idle". Health starts at 1 and is mirrored
 * to a slider, and when it falls to 0.01 or below the app quits after four seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Animations;

public class userHealth : MonoBehaviour {

    public Image userDamageImage;
    public Slider userHealthSlider;
    public Animator animator1;
    public Animator animator2;
    public Animator animator3;
    public Animator animator4;
    public Animator animator5;

    private bool userDeathTimer;
    private float hurtTimer;
    private bool userDamage;
    private Color flashColorUser = new Color(1f, 0f, 0f, 0.1f);
    private float userhealth = 1;
    private float power = 10;
    private AudioSource userHurt;

    public void UserHurt()
    {
        // power*0.01 is 0.1, so ten hits bring 1 down to about 0.
        userhealth -= power*0.01f;
        userDamage = true;
        userHurt.Play();
        animator1.SetBool("attack", true);
        animator2.SetBool("attack", true);
        animator3.SetBool("attack", true);
        animator4.SetBool("attack", true);
        animator5.SetBool("attack", true);
    }

    void Awake()
    {
        userHurt = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update ()
    {
        // Counts the seconds since the last automatic hit and is reset to 0 when a hit lands.
        hurtTimer = hurtTimer + Time.deltaTime;

        // The 0.01 margin absorbs float rounding, since ten subtractions of 0.1 may not land
        // exactly on 0.
        if (userhealth <= 0.01f)
        {
            StartCoroutine(DeathTimer());
            if (userDeathTimer)
            {
                Application.Quit();
            }
        }

        // From 0.522 seconds until the next hit, this runs every frame, clearing "attack" and
        // setting "idle".
        if (hurtTimer >= 0.522f)
        {
            animator1.SetBool("attack", false);
            animator2.SetBool("attack", false);
            animator3.SetBool("attack", false);
            animator4.SetBool("attack", false);
            animator5.SetBool("attack", false);

            animator1.SetBool("idle", true);
            animator2.SetBool("idle", true);
            animator3.SetBool("idle", true);
            animator4.SetBool("idle", true);
            animator5.SetBool("idle", true);
        }

        // One hit per 2.5 seconds means about 25 seconds from full health to the death check, then
        // 4 more before quitting.
        if(hurtTimer >= 2.5f)
        {
            UserHurt();
            hurtTimer = 0;
            
        }
        if(userDamage)
        {
            userDamageImage.color = flashColorUser;
        }
        else
        {
            userDamageImage.color = Color.Lerp(userDamageImage.color, Color.clear, 10 * Time.deltaTime);
        }
        // Cleared so the red shows only on the hit frame and then fades.
        userDamage = false;

        userHealthSlider.value = userhealth;

    }

    private IEnumerator DeathTimer()
    {
        yield return new WaitForSeconds(4f);
        userDeathTimer = true;
    }
}
