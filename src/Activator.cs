/*
 * Turns key presses into hits or misses across four lanes of notes. Entering the trigger with a
 * lane-tagged note stores that note and arms its lane, and leaving disarms the lane only if the
 * leaving object is the stored note. Each frame, a lane key flashes the sprite, then either
 * destroys the armed note, extends the GameManager streak and adds score, or resets the streak.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Activator : MonoBehaviour
{
    private SpriteRenderer sr;
    /// <summary>
    /// Needs at least four entries; index 0 pairs with UpNote, 1 DownNote, 2 RightNote, 3 LeftNote.
    /// </summary>
    public KeyCode[] keys;
    private bool active0, active1, active2, active3;
    private GameObject note0, note1, note2, note3;
    private GameObject gm;
    private Color old;

    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
    }

    void Start()
    {
        gm = GameObject.Find("GameManager");
        // Captured once so Pressed can restore the sprite colour after each flash.
        old = sr.color;
    }

    void Update()
    {
        if (Input.GetKeyDown(keys[0]))
        {
            StartCoroutine(Pressed());
        }
        if (Input.GetKeyDown(keys[0]) && active0 == true)
        {
            Destroy(note0);
            gm.GetComponent<GameManager>().AddStreak();
            AddScore();
            // Disarming means a second press before a new note enters counts as a miss.
            active0 = false;
        }
        else if (Input.GetKeyDown(keys[0]) && active0 == false)
        {
            gm.GetComponent<GameManager>().ResetStreak();
        }

        if (Input.GetKeyDown(keys[1]))
        {
            StartCoroutine(Pressed());
        }
        if (Input.GetKeyDown(keys[1]) && active1 == true)
        {
            Destroy(note1);
            gm.GetComponent<GameManager>().AddStreak();
            AddScore();
            active1 = false;
        }
        else if (Input.GetKeyDown(keys[1]) && active1 == false)
        {
            gm.GetComponent<GameManager>().ResetStreak();
        }

        if (Input.GetKeyDown(keys[2]))
        {
            StartCoroutine(Pressed());
        }
        if (Input.GetKeyDown(keys[2]) && active2 == true)
        {
            Destroy(note2);
            gm.GetComponent<GameManager>().AddStreak();
            AddScore();
            active2 = false;
        }
        else if (Input.GetKeyDown(keys[2]) && active2 == false)
        {
            gm.GetComponent<GameManager>().ResetStreak();
        }

        if (Input.GetKeyDown(keys[3]))
        {
            StartCoroutine(Pressed());
        }
        if (Input.GetKeyDown(keys[3]) && active3 == true)
        {
            Destroy(note3);
            gm.GetComponent<GameManager>().AddStreak();
            AddScore();
            active3 = false;
        }
        else if (Input.GetKeyDown(keys[3]) && active3 == false)
        {
            gm.GetComponent<GameManager>().ResetStreak();
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "WinNote")
        {
            // Only calls Win; a WinNote arms no lane.
            gm.GetComponent<GameManager>().Win();
        }
        if (col.gameObject.tag == "UpNote")
        {
            // A later note with the same tag overwrites this reference, so only the most recent
            // one can be hit.
            note0 = col.gameObject;
            active0 = true;
        }
        if (col.gameObject.tag == "DownNote")
        {
            note1 = col.gameObject;
            active1 = true;
        }
        if (col.gameObject.tag == "RightNote")
        {
            note2 = col.gameObject;
            active2 = true;
        }
        if (col.gameObject.tag == "LeftNote")
        {
            note3 = col.gameObject;
            active3 = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        // The flag clears only when the stored note leaves; if another object leaves, the flag
        // keeps its value.
        active0 &= col.gameObject != note0;
        active1 &= col.gameObject != note1;
        active2 &= col.gameObject != note2;
        active3 &= col.gameObject != note3;
    }

    IEnumerator Pressed()
    {
        sr.color = new Color(0f, 0f, 0f);
        // Overlapping presses start overlapping coroutines, each restoring the saved colour.
        yield return new WaitForSeconds(0.05f);
        sr.color = old;
    }

    private void AddScore()
    {
        // Adds the GameManager score to the stored total, which starts from 0 when the key is
        // absent.
        PlayerPrefs.SetInt("Točke", PlayerPrefs.GetInt("Točke") + gm.GetComponent<GameManager>().GetScore());
    }
}
