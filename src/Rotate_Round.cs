/*
 * Spins objects about Z at Value degrees per second and pauses every one of them together for 3
 * seconds when the object named for the next round enters a trigger tagged Round.
 */
using UnityEngine;

public class Rotate_Round : MonoBehaviour
{
    public float Value = -30;
    /// <summary>
    /// Static, so one flag and one counter are shared by all instances and keep their values across
    /// scene loads.
    /// </summary>
    static bool Rotate = true;
    static int nextRound = 2;
    void Update()
    {
        if (Rotate)
        {
            transform.Rotate(0, 0, Value * Time.deltaTime);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Round"))
        {
            string roundName = string.Empty + nextRound;
            if (transform.name.Equals(roundName))
            {
                nextRound++;
                // The expected name cycles 2, 3, 4, 1: after "4" matches, nextRound becomes 5 and
                // wraps to 1.
                if (nextRound > 4)
                {
                    nextRound = 1;
                }
                Rotate = false;
                Invoke("StartRound", 3f);
            }
        }
    }

    void StartRound()
    {
        Rotate = true;
    }
}
