/*
 * Moves the object back and forth between pointa and pointb. Each frame it turns smoothly toward
 * the current target and moves toward it at 15 units per second. When it is within 3 units of a
 * point on both x and z, ignoring height, it switches target.
 */
using System;
using UnityEngine;

[System.Serializable]
public class movment : MonoBehaviour
{
    public GameObject pointa;
    public GameObject pointb;
    public GameObject pointc;
    public GameObject pointd;

    public bool pA = true;
    public bool pB = false;
    public bool pC = false;
    public bool pD = false;
    public float smooth = 2.0f;

    public virtual void Start()
    {
        // pA is forced to true so the patrol heads for pointa first, whatever the Inspector held.
        pA = true;
    }

    public virtual void Update()
    {
        if (pA == true)
        {
            Vector3 targetPosition = pointa.transform.position;
            Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
            // Slerp by deltaTime * 2 covers part of the remaining turn each frame, so the heading
            // eases toward the point instead of snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * 15);

        }
        else if (pB == true)
        {
            Vector3 targetPosition = pointb.transform.position;
            Quaternion rotation = Quaternion.LookRotation(targetPosition - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2f);
            transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * 15);
        }

        // This is a 6 by 6 square around pointa on x and z. For example, with pointa at x 100, z
        // 50, a position at x 102, z 48 counts as arrived, and the target becomes pointb.
        if (transform.position.x <= pointa.transform.position.x + 3)
        {
            if (transform.position.x >= pointa.transform.position.x - 3)
            {
                if (transform.position.z <= pointa.transform.position.z + 3)
                {
                    if (transform.position.z >= pointa.transform.position.z - 3)
                    {
                        pB = true;
                        pA = false;
                        pC = false;
                        pD = false;
                    }
                }
            }
        }

        // This check runs after the pointa one, so where both squares overlap the last write
        // leaves pointa as the target.
        if (transform.position.x <= pointb.transform.position.x + 3)
        {
            if (transform.position.x >= pointb.transform.position.x - 3)
            {
                if (transform.position.z <= pointb.transform.position.z + 3)
                {
                    if (transform.position.z >= pointb.transform.position.z - 3)
                    {
                        pB = false;
                        pA = true;
                        pC = false;
                        pD = false;
                    }
                }
            }
        }
    }
}
