/*
 * Drives one enemy that chases Target, reacts to a nearby bullet, dies after two bullet hits and
 * hurts the player at close range. Update measures the distance to Target each frame and calls
 * Attack, which chooses the attack animation, throttled damage and sound. A bullet within 10 units
 * starts a one-time rush through Walk_To_Player2. Collisions count hits, and the shared score and
 * health live in static fields of gui_script.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Loinscript : MonoBehaviour
{
    public int count;
    public Transform Target;
    public int Distanc;
    public Texture tex;
    public bool kill1;
    public int DistBull;
    public GameObject bullet;
    public bool dead;
    public int i;
    public bool Active;
    public float delay;
    public float adelay;
    
    public virtual void Start()
    {
        // DistBull starts at 100 so no bullet counts as near until a real distance is measured.
        // devalue restores it every 0.02 s, so a short distance left over from a vanished bullet
        // stops counting.
        DistBull = 100;
        if (!pauseGame.p)
        {
            InvokeRepeating("devalue", 0, 0.02f);
        }
    }

    public virtual void Update()
    {
        if (dead)
        {
            // Once the rush has started, the enemy also homes in on Target at 5 units per second
            // each frame, on top of any Running2 translation.
            transform.LookAt(Target);
            transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * 5);
        }

        // count < 2 stops all chasing and attacking after the second hit, while the death
        // animation plays.
        if (!gui_script.stopescene && count < 2)
        {
            Distanc = (int)Vector3.Distance(Target.position, transform.position);
            Attack();

            if (bullet) DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);

            if (DistBull < 10)
            {
                if (!dead)
                {
                    // Active makes the rush happen only once per enemy.
                    if (!Active)
                    {
                        Active = true;
                        CancelInvoke("Running");
                        CancelInvoke("Walk_To_Player");
                        Invoke("Walk_To_Player2", 2);
                        dead = true;
                    }
                }
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (!gui_script.stopescene)
        {
            if (collision.other.tag == "Bullet")
            {
                print("bullet");
                count += 1;
                // Only counts 1 and 2 act. Later bullet contacts during the 4-second destroy delay
                // just raise count.
                if (count == 1)
                {
                    CancelInvoke("Walk_To_Player2");
                    CancelInvoke("Running2");
                    GetComponent<Animation>().Play("getHit", PlayMode.StopAll);
                    Invoke("Walk_To_Player", 1);
                }
                else if (count == 2)
                {
                    dead = false;
                    gui_script.currentscore += 1;
                    CancelInvoke("Attack");
                    CancelInvoke("Running");
                    CancelInvoke("Walk_To_Player");
                    CancelInvoke("Walk_To_Player2");
                    CancelInvoke("Running2");
                    GetComponent<Animation>().Play("death", PlayMode.StopAll);
                    Destroy(gameObject, 4);
                }
            }
        }
    }

    public virtual void Walk_To_Player()
    {
        if (!gui_script.stopescene)
        {
            transform.LookAt(Target);
            // Random.Range over floats, cast to int, truncates toward zero, so the sideways jump
            // is a whole number from -9 to 9 units along x.
            i = (int)UnityEngine.Random.Range(-10f, 10f);
            transform.position = new Vector3(transform.position.x + i, transform.position.y, transform.position.z);
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            InvokeRepeating("Running", 0, 0.03f);
        }
    }

    public virtual void Walk_To_Player2()
    {
        if (!gui_script.stopescene)
        {
            transform.LookAt(Target);
            i = (int)UnityEngine.Random.Range(-10f, 10f);
            transform.position = new Vector3(transform.position.x + i, transform.position.y, transform.position.z);
            GetComponent<Animation>().Play("run", PlayMode.StopAll);
            InvokeRepeating("Running2", 0, 0.03f);
        }
    }

    public virtual void Running()
    {
        if (!gui_script.stopescene) transform.Translate(Vector3.forward * Time.deltaTime * 5);
    }

    public virtual void Running2()
    {
        if (!gui_script.stopescene) transform.Translate(Vector3.forward * Time.deltaTime * 5);
    }

    public virtual void Attack()
    {
        if (!gui_script.stopescene)
        {
            // The bullet is looked up by tag on every call. With none in the scene it becomes
            // null, and Update keeps the last DistBull.
            bullet = GameObject.FindGameObjectWithTag("Bullet");

            if (Distanc < 30)
            {
                Invoke("animat", 0);
                // Between 6 and 30 units only the attack animation plays. Under 6 the enemy stops
                // running, deals damage and plays sound, and kill1 keeps the full-screen texture
                // drawn in OnGUI.
                if (Distanc < 6)
                {
                    GetComponent<Animation>().Play("clawsAttackCombo", PlayMode.StopAll);
                    Dam();
                    audioplay();
                    CancelInvoke("animat");
                    CancelInvoke("Running");
                    CancelInvoke("Running2");
                    kill1 = true;
                }
            }
        }
    }

    public virtual void animat()
    {
        if (!gui_script.stopescene) GetComponent<Animation>().Play("clawsAttackCombo", PlayMode.StopAll);
    }

    public virtual void OnGUI()
    {
        if (!gui_script.stopescene)
        {
            if (kill1) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
        }
    }

    public virtual void devalue()
    {
        if (!gui_script.stopescene) DistBull = 100;
    }

    public virtual void Dam()
    {
        if (!gui_script.stopescene)
        {
            // The first call only records the time, so damage starts 0.2 s later. For example,
            // calls at 10.0 s and 10.25 s give one hit of 5 at 10.25 s, and from HEALTH 120 it
            // takes 24 hits to reach 0.
            if (delay == 0) delay = Time.time;
            if (delay + 0.2f > Time.time) return;
            gui_script.HEALTH -= 5;
            delay = Time.time;
        }
    }

    public virtual void audioplay()
    {
        if (!gui_script.stopescene && main_menu.soundbool)
        {
            if (adelay == 0) adelay = Time.time;
            // Uses the same pattern as Dam, with a one-second gap between plays of Target's
            // AudioSource.
            if (adelay + 1 > Time.time) return;
            Target.GetComponent<AudioSource>().Play();
            print("nva");
            adelay = Time.time;
            if (gui_script.kill) Target.GetComponent<AudioSource>().Stop();
        }
    }
}
