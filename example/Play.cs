/*
 * Builds a fight scene from an enemy script, a player script and one round tap target, then runs
 * it from text commands read line by line. Each tap, or each second of waiting, becomes frames of
 * 1/60 s; in each frame both scripts get Update and then their coroutines move on. A state line
 * follows every command, and the run ends at end of input or once a script has called
 * Application.Quit.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the fight scene as the engine would, then runs 60 frames a second from
// typed commands (see README.md).
public static class Play
{
    public static void Main()
    {
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        Animator[] animators = { new Animator(), new Animator(), new Animator(), new Animator(), new Animator() };
        // Both scripts get the same five Animator objects, so a flag set by either is seen by the
        // other, and State reads only the first of them.
        touchScripts enemy = new touchScripts { enemyDamageImage = new Image(), enemyHealthSlider = new Slider(), scoreText = new Text(), animator1 = animators[0], animator2 = animators[1], animator3 = animators[2], animator4 = animators[3], animator5 = animators[4] };
        userHealth player = new userHealth { userDamageImage = new Image(), userHealthSlider = new Slider(), animator1 = animators[0], animator2 = animators[1], animator3 = animators[2], animator4 = animators[3], animator5 = animators[4] };
        GameObject enemyObject = new GameObject("Enemy", enemy, new AudioSource());
        GameObject playerObject = new GameObject("Player", player, new AudioSource());
        SphereCollider capsule = new SphereCollider { center = new Vector2(540, 960), radius = 200 };
        new GameObject("Capsule", capsule);
        // Physics.Raycast checks only this array: a point within 200 of (540, 960) hits, so (540,
        // 1159), 199 away, hits and (740, 1160), about 283 away, misses.
        Physics.colliders = new[] { capsule };
        Camera.main = new Camera();
        Time.deltaTime = 1f / 60;
        // Application is static, so the flag is cleared here; otherwise a quit from an earlier run
        // in the same process would end this one after its first command.
        Application.hasQuit = false;
        int frames = 0;

        void Frame(params Touch[] touches)
        {
            // Each frame replaces the touches, so a tap is seen in one frame only and wait frames
            // see none.
            Input.touches = touches;
            frames++;
            enemyObject.SendMessage("Update");
            playerObject.SendMessage("Update");
            enemy.RunCoroutines();
            player.RunCoroutines();
        }

        string State()
        {
            return $"{frames / 60.0:0.##} s: score {enemy.scoreText.text}, enemy {enemy.enemyHealthSlider.value} {enemy.enemyDamageImage.color}, "
                + $"player {player.userHealthSlider.value:0.##} {player.userDamageImage.color}, "
                + $"sounds {enemy.GetComponent<AudioSource>().plays}/{player.GetComponent<AudioSource>().plays}, "
                + $"death {animators[0].GetBool("death")}, attack {animators[0].GetBool("attack")}, idle {animators[0].GetBool("idle")}";
        }

        enemyObject.SendMessage("Awake");
        playerObject.SendMessage("Awake");
        output.WriteLine(State() + ", " + Screen.orientation);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            if (words[0] == "tap")
            {
                Frame(new Touch(TouchPhase.Began, new Vector2(float.Parse(words[1]), float.Parse(words[2]))));
            }
            else if (words[0] == "wait")
            {
                // Runs round(s × 60) frames, so 0.01 gives 1 and 2.5 gives 150, and stops early
                // once a script quits.
                for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0 && !Application.hasQuit; i--)
                {
                    Frame();
                }
            }
            else if (words[0] == "score")
            {
                // The score word is passed on as a string and no frame runs.
                enemyObject.SendMessage("UpdateVariable", words[1]);
            }
            output.WriteLine(State());
            if (Application.hasQuit)
            {
                output.WriteLine($"quit at {frames / 60.0:0.##} s");
                return;
            }
        }
    }
}
