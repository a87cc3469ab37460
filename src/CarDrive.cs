/*
 * Handles the player's bike beyond its motor controller. It picks bike and rider animations from
 * the controller's input and speed, parents the bike to ladder objects, starts slow-motion stunts
 * in the air, lowers the life bar on hits and records checkpoints for ResumeGame. It shares state
 * with the scene's PlayArea and switches the RCC_Camera between its FPS and TPS modes. Stop is
 * false only while a stunt runs, and either a landing in CheckGround or the StopSlowmo coroutine
 * restores normal time and the camera.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class CarDrive : MonoBehaviour
{
    private PlayArea PA;
    public Vector3 SavePoint = Vector3.zero;
    public float RotateValue;
    public WheelCollider FrontWheel;
    public WheelCollider RearWheel;
    private WheelHit FrontWheelHit, RearWheelHit;
    public GameObject[] Boosters;
    private float timer = 0;
    /// <summary>
    /// True while the bike is not parented to a ladder, so parenting and unparenting each happen
    /// once rather than every frame.
    /// </summary>
    private bool OffLadder = true;
    /// <summary>
    /// True when no slow-motion stunt is active, and a new stunt can only begin while it is true.
    /// </summary>
    private bool Stop = true;
    /// <summary>
    /// Counts the Stunt triggers entered since the last landing or reset.
    /// </summary>
    public int Stunt1 = 0;
    public int Animint = 0;
    /// <summary>
    /// Lets the slow-speed branch of Update play the idle clip once. That branch clears it, and the
    /// driving and reversing branches set it again.
    /// </summary>
    private bool IdelStop = true;
    /// <summary>
    /// True after the rider has returned to idle. The forward branch plays IdletoDrive only while
    /// it is true, so that transition runs once per start.
    /// </summary>
    private bool BackToPos = true;
    public bool Reversing;
    public GameObject SimpleHelmetObj;
    public GameObject[] HelmetObj;
    public Animation Anim;
    public Animation CharAnim;
    private RMCRealisticMotorcycleController RMC;
    public Transform Blood;
    void Start()
    {
        Stunt1 = 0;
        Animint = 0;
        Stop = true;
        RMC = GetComponent<RMCRealisticMotorcycleController>();
        Anim = GetComponentInChildren<Animation>();
        CharAnim = GameObject.Find("group3").GetComponentInChildren<Animation>();
        // The spawn position and heading act as the first checkpoint until a Waypoint is reached.
        SavePoint = transform.position;
        RotateValue = transform.localEulerAngles.y;
        PA = FindObjectOfType<PlayArea>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!PA.GameOver)
            CheckGround();

        // The reverse branch needs full reverse input, speed above 1, the controller reversing and
        // both wheels grounded. It then plays the Back clip at double speed.
        if (RMC.motorInput == -1 && RMC.Speed > 1 && RMC.reversing && FrontWheel.GetGroundHit(out FrontWheelHit) && RearWheel.GetGroundHit(out RearWheelHit))
        {

            Anim.CrossFade("Back");
            Anim["Back"].speed = 2;
            IdelStop = true;
            BackToPos = false;
            Reversing = true;
        }
        else if (RMC.motorInput > .1f && !RMC.reversing && transform.InverseTransformDirection(RMC.rigid.velocity).z > 0 && BackToPos && FrontWheel.GetGroundHit(out FrontWheelHit) && RearWheel.GetGroundHit(out RearWheelHit))
        {
            // Clearing BackToPos keeps this branch from firing again until the slow branch sets it
            // back.
            BackToPos = false;
            IdelStop = true;
            if (IdelStop)
                CharAnim.CrossFade("IdletoDrive");
            else
                CharAnim.CrossFade("BackToDrive");
        }
        else if (RMC.Speed < 5 && IdelStop && !RMC.reversing)
        {
            // Idle is entered only when the bike rolls backward in local space with both wheels
            // down. Right after a reverse it cuts straight to Idle, and otherwise it plays
            // DriveToIdle.
            if (transform.InverseTransformDirection(RMC.rigid.velocity).z < 0 && FrontWheel.GetGroundHit(out FrontWheelHit) && RearWheel.GetGroundHit(out RearWheelHit))
            {
                if (!BackToPos && IdelStop && Reversing)
                {
                    CharAnim.CrossFade("Idle");
                }
                else
                {
                    CharAnim.CrossFade("DriveToIdle");
                }
                CharAnim["Idle"].speed = .5f;
                IdelStop = false;
                BackToPos = true;
                Reversing = false;
            }
        }
    }

    void CheckGround()
    {
        // During a stunt, any wheel touching the ground ends it early. Time returns to normal, the
        // counters clear, the bike turns toward the LookMe object if one exists, the TPS camera
        // comes back and the timer coroutine stops.
        if (!Stop)
        {
            if (FrontWheel.GetGroundHit(out FrontWheelHit) || RearWheel.GetGroundHit(out RearWheelHit))
            {
                Time.timeScale = 1;
                Stunt1 = 0;
                Animint = 0;
                Stop = true;
                timer = 0;
                GameObject go = GameObject.FindWithTag("LookMe");
                if (go)
                {
                    transform.LookAt(go.transform);
                }

                FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
                FindObjectOfType<RCC_Camera>().ResetCamera();
                FindObjectOfType<RCC_Camera>().TPSRotationDamping = 1;
                FindObjectOfType<RCC_Camera>().Angle = 0;
                StopCoroutine("StopSlowmo");
            }
        }
        if (FrontWheel.GetGroundHit(out FrontWheelHit) && RearWheel.GetGroundHit(out RearWheelHit))
        {
            // With both wheels on Ladder colliders, the bike becomes a child of the front wheel's
            // ladder object and moves with it until a wheel leaves it.
            if (FrontWheelHit.collider.CompareTag("Ladder") && RearWheelHit.collider.CompareTag("Ladder"))
            {
                if (transform.parent == null)
                    if (OffLadder)
                    {
                        transform.parent = FrontWheelHit.collider.gameObject.transform;
                        OffLadder = false;
                    }
            }
            else if (FrontWheelHit.collider.tag != "Ladder" || RearWheelHit.collider.tag != "Ladder")
            {
                if (transform.parent != null)
                    if (!OffLadder)
                    {
                        transform.parent = null;
                        OffLadder = true;
                    }

            }
        }
        else
        {
            // When either wheel leaves the ground, the bike is detached from the ladder as well.
            if (transform.parent != null)
                if (!OffLadder)
                {
                    transform.parent = null;
                    OffLadder = true;
                }

        }
    }


    void OnCollisionEnter(Collision other)
    {
        // Each hit spawns a pooled Blood effect at the first contact point, parents it to the bike
        // and despawns it after 1 second. It then lowers the life bar by 0.05 for cars, barrels
        // and stunt objects, 0.4 for Hammer and 0.7 for Hammer1. From full, a Hammer1 hit leaves
        // 0.3, and a following Hammer hit reaches 0 and calls GameCrashed.
        if (other.collider.CompareTag("Car") || other.collider.CompareTag("Barrel") || other.collider.CompareTag("StuntObj"))
        {
            ContactPoint contact = other.contacts[0];
            Vector3 pos = contact.point;
            Transform clone = PoolManager.Pools["Main"].Spawn(Blood, pos, Quaternion.identity);
            clone.transform.parent = gameObject.transform;
            PoolManager.Pools["Main"].Despawn(clone, 1);

            PA.LifeBar.fillAmount -= .05f;
            if (PA.LifeBar.fillAmount <= 0)
            {
                PA.crashed = 0;
                FindObjectOfType<PlayArea>().GameCrashed();
            }

        }
        else if (other.collider.CompareTag("Hammer"))
        {
            ContactPoint contact = other.contacts[0];
            Vector3 pos = contact.point;
            Transform clone = PoolManager.Pools["Main"].Spawn(Blood, pos, Quaternion.identity);
            clone.transform.parent = gameObject.transform;
            PoolManager.Pools["Main"].Despawn(clone, 1);
            PA.LifeBar.fillAmount -= .4f;
            if (PA.LifeBar.fillAmount <= 0)
            {
                PA.crashed = 0;
                FindObjectOfType<PlayArea>().GameCrashed();
            }


        }
        else if (other.collider.CompareTag("Hammer1"))
        {
            ContactPoint contact = other.contacts[0];
            Vector3 pos = contact.point;
            Transform clone = PoolManager.Pools["Main"].Spawn(Blood, pos, Quaternion.identity);
            clone.transform.parent = gameObject.transform;
            PoolManager.Pools["Main"].Despawn(clone, 1);
            PA.LifeBar.fillAmount -= .7f;
            if (PA.LifeBar.fillAmount <= 0)
            {
                PA.crashed = 0;
                FindObjectOfType<PlayArea>().GameCrashed();
            }


        }
    }



    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("FinishPoint"))
        {
            // Leaving the finish trigger freezes all movement and rotation, and ResumeGame clears
            // this.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!PA.GameOver)
        {
            if (other.CompareTag("Waypoint"))
            {
                // The waypoint is deactivated so it saves only once, and its position and its
                // Rotate_Points Y angle become the respawn pose.
                other.gameObject.SetActive(false);
                SavePoint = other.transform.position;
                RotateValue = other.GetComponent<Rotate_Points>().Rotate_Y_Value;
                FindObjectOfType<PlayArea>().ShowSavePoint();
            }
            else if (other.CompareTag("Crashed"))
            {

                FindObjectOfType<PlayArea>().GameCrashed();
            }
            else if (other.CompareTag("FinishPoint"))
            {

                FindObjectOfType<PlayArea>().GameWin();
            }
            else if (other.CompareTag("Door"))
            {
                other.GetComponent<OpenDoor>().OpenDoorAnim.Play();
                // Door, barrel and car triggers each switch off their box collider after firing,
                // so each one acts only once.
                other.GetComponent<BoxCollider>().enabled = false;
            }
            else if (other.CompareTag("Barrel"))
            {
                other.GetComponent<Barrel>().FreeBarrels();
                other.GetComponent<BoxCollider>().enabled = false;
            }
            else if (other.CompareTag("Car"))
            {
                other.GetComponent<CarTrigger>().FreeCar();
                other.GetComponent<BoxCollider>().enabled = false;
            }

            // A stunt starts on the second or later Stunt trigger since landing, with both wheels
            // in the air, speed above 18 and no stunt active. It drops time to 0.1 and sets the
            // camera to FPS with Angle 180.
            if (other.CompareTag("Stunt"))
            {
                Stunt1++;
                Debug.Log(GetComponent<RMCRealisticMotorcycleController>().Speed);
                if (!FrontWheel.GetGroundHit(out FrontWheelHit) && !RearWheel.GetGroundHit(out RearWheelHit) && GetComponent<RMCRealisticMotorcycleController>().Speed > 18 && Stop && Stunt1 >= 2)
                {
                    Stunt1 = 0;
                    Stop = false;
                    Time.timeScale = .1f;
                    FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.FPS;
                    FindObjectOfType<RCC_Camera>().ResetCamera();
                    FindObjectOfType<RCC_Camera>().TPSRotationDamping = .5f;
                    FindObjectOfType<RCC_Camera>().Angle = 180;
                    StartCoroutine("StopSlowmo");
                }
            }

            else if (other.CompareTag("Anim"))
            {
                // Anim triggers follow the same rule but slow time to 0.3 and play one of Take 001
                // to Take 004 at five times speed, because the integer Random.Range excludes 5.
                Animint++;
                Debug.Log(GetComponent<RMCRealisticMotorcycleController>().Speed);
                if (!FrontWheel.GetGroundHit(out FrontWheelHit) && !RearWheel.GetGroundHit(out RearWheelHit) && GetComponent<RMCRealisticMotorcycleController>().Speed > 18 && Stop && Animint >= 2)
                {
                    Animint = 0;
                    Stop = false;
                    Time.timeScale = .3f;
                    FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.FPS;
                    FindObjectOfType<RCC_Camera>().ResetCamera();
                    FindObjectOfType<RCC_Camera>().TPSRotationDamping = .5f;
                    FindObjectOfType<RCC_Camera>().Angle = 180;
                    int index = Random.Range(1, 5);
                    Anim.CrossFade("Take 00" + index);
                    Anim["Take 00" + index].speed = 5;
                    StartCoroutine("StopSlowmo");
                }
            }
        }
    }

    IEnumerator StopSlowmo()
    {
        // WaitForSeconds counts scaled time, so 0.75 lasts 7.5 real seconds at a time scale of 0.1
        // and 2.5 at 0.3, unless a landing ends the stunt first.
        yield return new WaitForSeconds(.75f);
        Time.timeScale = 1;
        Stop = true;
        Stunt1 = 0;
        Animint = 0;
        timer = 0;
        GameObject go = GameObject.FindWithTag("LookMe");
        if (go)
        {
            transform.LookAt(go.transform);
        }

        FindObjectOfType<RCC_Camera>().cameraMode = RCC_Camera.CameraMode.TPS;
        FindObjectOfType<RCC_Camera>().ResetCamera();
        FindObjectOfType<RCC_Camera>().TPSRotationDamping = 1;
        FindObjectOfType<RCC_Camera>().Angle = 0;
        StopCoroutine("StopSlowmo");
    }


    /// <summary>
    /// Respawns at the last checkpoint, upright on the saved Y angle with velocity zeroed. The
    /// constraints end at FreezeRotationZ only, which also undoes the FreezeAll set at the finish
    /// line.
    /// </summary>
    public void ResumeGame()
    {
        Animint = 0;
        Stunt1 = 0;
        transform.position = SavePoint;
        transform.rotation = Quaternion.Euler(0, RotateValue, 0);
        transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ;
    }
}
