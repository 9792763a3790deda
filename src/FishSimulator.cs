/*
 * Drives a player-controlled fish. Each frame, Update turns keyboard or UI button flags into a
 * rotation, a speed that ramps up and down, and a boost multiplier. It writes their product
 * straight into the Rigidbody velocity along transform.right. A WaterSurface/UnderWater state,
 * switched by the TestPlayerState methods, turns gravity on or off and keeps the fish level at the
 * surface. Feeding goes through EatPrey, which holds one prey at a time: it attaches the prey to
 * the mouth joint, adds health and schedules DoneAttack to destroy it, while LateUpdate drains
 * health over time.
 */
using UnityEngine;

/// <summary>
/// Only WaterSurface and UnderWater are assigned in this class; in any other state Update resets
/// both time counters to 0.
/// </summary>
public enum FishState
{
    WaterSurface, UnderWater, Fly
}
public class FishSimulator : MonoBehaviour
{
    /// <summary>
    /// Both are read from PlayerPrefs in Start and are 0 when those keys were never saved.
    /// </summary>
    private int LevNO;
    private int LockedFrom;
    private Rigidbody rigid;

    /// <summary>
    /// Held-key flags, set on key down and cleared on key up in Update; the public button methods
    /// also write the forward and boost flags, so keyboard and UI share one state.
    /// </summary>
    private bool keyPressedW;
    private bool keyPressedA;
    private bool keyPressedS;
    private bool keyPressedD;
    private bool keyPressedArrowForward;
    private bool keyPressedBoost;
    public float UnderRotationSpeed = 0.01f;


    public float SwimMaxVelocity = 5f;
    public float SwimAcceleration = 5f;

    /// <summary>
    /// Ramps by SwimAcceleration per second and is clamped to the range 0 to SwimMaxVelocity in
    /// Update.
    /// </summary>
    private float CurrentVelocity = 0f;

    /// <summary>
    /// Speed multiplier kept between 1 and BoostMaxValue; 1 means no boost.
    /// </summary>
    private float BoostCurrentValue = 1f;
    public float BoostMaxValue = 1.5f;
    public float BoostAcceleration = 1f;


    private FishState CurrentState = FishState.WaterSurface;

    private float TimeOnSurface = 0f;
    private float TimeInWater = 0f;


    /// <summary>
    /// Per-frame inputs of -1, 0 or 1 rebuilt in Update from the key flags; RotateUp below 0 (S
    /// held) is also the dive condition.
    /// </summary>
    private float RotateUp = 0f;
    private float RotateLeft = 0f;
    private float Forward = 0f;



    /// <summary>
    /// While true, TestPlayerStateOnWaterTopNotColliding sends the fish back to the surface before
    /// any dive check.
    /// </summary>
    private bool WaterUpColliding = false;





    public GameObject MouthJoint;
    public Animator AnimationController;

    public float MaxHealth = 100f;
    public float CurrentHealth = 100f;
    public float HealthStarvingSpeed = 0.1f;

    /// <summary>
    /// Prey currently held in the mouth; while it is set, EatPrey ignores new prey, and DoneAttack
    /// clears it.
    /// </summary>
    public GameObject AttackedPrey = null;
    public GameObject BloodDefault;
    public GameObject ManualAttackButton;





    /// <summary>
    /// The Animator falls back to the one on this object only when none was assigned in the
    /// Inspector.
    /// </summary>
    void Start()
    {
        LevNO = PlayerPrefs.GetInt("LevNo");
        LockedFrom = PlayerPrefs.GetInt("LockedFrom");
        rigid = GetComponent<Rigidbody>();

        if (AnimationController == null)
        {
            AnimationController = GetComponent<Animator>();
        }

    }

    public void ForwardButtonDown()
    {
        keyPressedArrowForward = true;
    }

    /// <summary>
    /// Clamps only at the top: with 95 of 100, adding 10 gives 100; nothing here stops a negative
    /// value from lowering it.
    /// </summary>
    public void IncrementHealthBy(float value)
    {
        CurrentHealth += value;
        if (CurrentHealth > MaxHealth)
        {
            CurrentHealth = MaxHealth;
        }
    }

    /// <summary>
    /// The Attack bool doubles as a busy flag, so a press while it is already true is ignored and
    /// resets cannot stack; the reset runs 1 second later.
    /// </summary>
    public void ManualAttackButtonPressed()
    {
        if (AnimationController.GetBool("Attack"))
        {
            return;
        }
        AnimationController.SetBool("Attack", true);
        Invoke("DoneManualAttack", 1f);
    }


    public void DoneManualAttack()
    {
        AnimationController.SetBool("Attack", false);

    }

    public void DisableManualAttack()
    {
        ManualAttackButton.SetActive(false);
    }

    public void EnableManualAttack()
    {
        ManualAttackButton.SetActive(true);
    }


    public void EatPreyFinally(GameObject P)
    {
        // DeathCall, below, receives this and shows the blood where the prey is.
        gameObject.SendMessage("DeathCall", P);

        Debug.Log("Eat prey Inside");
        DisableManualAttack();
        // Cancelling the pending 1-second manual reset keeps it from clearing Attack before
        // DoneAttack does at 2 seconds.
        if (IsInvoking("DoneManualAttack"))
        {
            CancelInvoke("DoneManualAttack");
        }
        IncrementHealthBy(10);
        // Pose and 0.8 scale are applied after parenting, so the position and angles are in
        // mouth-joint space and the prey then moves with the mouth.
        P.transform.parent = MouthJoint.transform;
        P.transform.localEulerAngles = new Vector3(0, 0, 90f);
        P.transform.localPosition = new Vector3(-0.0122f, 0.0143f, 0.0133f);
        P.transform.localScale = new Vector3(P.transform.localScale.x * 0.8f, P.transform.localScale.y * 0.8f, P.transform.localScale.z * 0.8f);


        AttackedPrey = P;
        AnimationController.SetBool("Attack", true);
        Invoke("DoneAttack", 2f);
        return;
    }

    void DeathCall(GameObject P)
    {
        Instantiate(BloodDefault, P.transform.position, P.transform.rotation);
    }

    void AttackingFishLevController()
    {

    }




    /// <summary>
    /// Gate for one prey at a time: while AttackedPrey still holds an earlier catch, this prey is
    /// ignored until DoneAttack runs.
    /// </summary>
    public void EatPrey(GameObject P)
    {
        Debug.Log("Eat prey");
        if (AttackedPrey == null)
        {

            EatPreyFinally(P);
        }

    }

    /// <summary>
    /// Runs 2 seconds after EatPreyFinally; setting AttackedPrey back to null reopens EatPrey.
    /// </summary>
    public void DoneAttack()
    {
        AnimationController.SetBool("Attack", false);
        Destroy(AttackedPrey);
        AttackedPrey = null;
    }





    public void ForwardButtonUp()
    {
        keyPressedArrowForward = false;
    }



    /// <summary>
    /// Under water gravity is off; ChangeFishStateFromUnderWaterToWaterSurface turns it back on.
    /// </summary>
    void ChangeFishStateFromWaterSurfaceToUnderWater()
    {
        CurrentState = FishState.UnderWater;
        rigid.useGravity = false;
    }

    void TestPlayerStateOnWaterUpCollission()
    {
        WaterUpColliding = true;
    }

    void TestPlayerStateOnWaterUpNotColliding()
    {
        WaterUpColliding = false;
    }




    void ChangeFishStateFromUnderWaterToWaterSurface()
    {
        CurrentState = FishState.WaterSurface;
        rigid.useGravity = true;
    }


    /// <summary>
    /// A set WaterUpColliding flag takes priority and forces the surface state. Otherwise a dive
    /// needs the surface state, S held (RotateUp -1) and forward held, all at once.
    /// </summary>
    void TestPlayerStateOnWaterTopNotColliding()
    {
        if (WaterUpColliding == true)
        {
            Debug.Log("Log 2.0");
            ChangeFishStateFromUnderWaterToWaterSurface();
            return;
        }
        if (CurrentState == FishState.WaterSurface && RotateUp < 0 && keyPressedArrowForward == true)
        {
            Debug.Log("Log 2.1");
            ChangeFishStateFromWaterSurfaceToUnderWater();
            return;
        }
    }



    /// <summary>
    /// Same dive rule as the non-colliding case; with forward held but S not pressed, the fish
    /// stays in the surface state.
    /// </summary>
    void TestPlayerStateOnWaterTopCollission()
    {
        if (CurrentState == FishState.WaterSurface && RotateUp < 0 && keyPressedArrowForward == true)
        {

            ChangeFishStateFromWaterSurfaceToUnderWater();
            return;
        }
        else if (CurrentState == FishState.WaterSurface && RotateUp >= 0 && keyPressedArrowForward == true)
        {
            ChangeFishStateFromUnderWaterToWaterSurface();
            return;
        }
    }





    /// <summary>
    /// Flips the shared boost flag; releasing Space in Update still sets it false whatever the
    /// toggle did.
    /// </summary>
    public void ToggleBoost()
    {
        keyPressedBoost = !keyPressedBoost;
    }

    /// <summary>
    /// At the default 0.1 per second, 100 health lasts 1000 seconds without food; LateUpdate runs
    /// after every Update in the frame.
    /// </summary>
    private void LateUpdate()
    {
        CurrentHealth -= HealthStarvingSpeed * Time.deltaTime;
    }


    void Update()
    {
        // Counts seconds spent continuously at the surface and restarts from 0 in any other state.
        if (CurrentState == FishState.WaterSurface)
        {
            TimeOnSurface += Time.deltaTime;
        }
        else
        {
            TimeOnSurface = 0;
        }


        // Counts while under water, and restarts on the surface.
        if (CurrentState == FishState.UnderWater)
        {
            TimeInWater += Time.deltaTime;
        }
        else
        {
            TimeInWater = 0;
        }













        // GetKeyDown and GetKeyUp fire only on the frame of the change, so the flags carry the
        // held state between those frames.
        if (Input.GetKeyDown(KeyCode.W))
        {
            keyPressedW = true;
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            keyPressedA = true;
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            keyPressedS = true;
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            keyPressedD = true;
        }

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ForwardButtonDown();
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            keyPressedBoost = true;
        }







        if (Input.GetKeyUp(KeyCode.W))
        {
            keyPressedW = false;
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            keyPressedA = false;
        }

        if (Input.GetKeyUp(KeyCode.S))
        {
            keyPressedS = false;
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            keyPressedD = false;
        }

        if (Input.GetKeyUp(KeyCode.UpArrow))
        {
            ForwardButtonUp();
        }

        if (Input.GetKeyUp(KeyCode.Space))
        {
            keyPressedBoost = false;
        }


        // RotateUp and RotateLeft start from 0 each frame, so the fish turns only while a key is held.
        RotateUp = 0;
        RotateLeft = 0;
        // Later checks win ties: with W and S both held RotateUp ends at -1, and with A and D both
        // held RotateLeft ends at -1.
        if(keyPressedW)
        {
            RotateUp = 1;
        }
        if (keyPressedS)
        {
            RotateUp = -1;
        }
        if (keyPressedD)
        {
            RotateLeft = 1;
        }
        if (keyPressedA)
        {
            RotateLeft = -1;
        }
        if (keyPressedArrowForward)
        {
            Forward = 1;
        }





        Debug.Log("Forward " + Forward);
        Debug.Log("Input Vector " + RotateLeft);

        // Turns 1 degree per frame per axis, not scaled by Time.deltaTime, so at 60 frames per
        // second that is 60 degrees a second; y comes from A/D, z from W/S.
        transform.Rotate(new Vector3(0, RotateLeft, RotateUp));

        // With SwimAcceleration 5 and SwimMaxVelocity 5, holding forward reaches full speed in 1
        // second, and releasing it slows to 0 in another second.
        if (keyPressedArrowForward)
        {
            CurrentVelocity += Time.deltaTime * SwimAcceleration;
        }
        else
        {
            CurrentVelocity -= Time.deltaTime * SwimAcceleration;
        }

        if (CurrentVelocity < 0)
        {
            CurrentVelocity = 0;
        }

        if (CurrentVelocity > SwimMaxVelocity)
        {
            CurrentVelocity = SwimMaxVelocity;
        }

        // At BoostAcceleration 1 the multiplier climbs from 1 to the 1.5 cap in 0.5 seconds and
        // falls back just as fast.
        if (keyPressedBoost)
        {
            BoostCurrentValue += Time.deltaTime * BoostAcceleration;
        }
        else
        {
            BoostCurrentValue -= Time.deltaTime * BoostAcceleration;
        }

        if (BoostCurrentValue < 1f)
        {
            BoostCurrentValue = 1f;
        }

        if (BoostCurrentValue > BoostMaxValue)
        {
            BoostCurrentValue = BoostMaxValue;
        }


        // Velocity is set directly each frame, replacing whatever the physics step left there; at
        // full speed with full boost it is 5 x 1.5 = 7.5 units per second.
        rigid.velocity = transform.right * (CurrentVelocity * BoostCurrentValue);




        // eulerAngles.x is reported in 0 to 360, so any x angle above 1 degree passes; at 30 the
        // fish is rotated by -30 about its local x axis to lie level.
        if (CurrentState == FishState.WaterSurface)
        {
            if (transform.eulerAngles.x < -1f || transform.eulerAngles.x > 1f)
            {
                transform.Rotate(new Vector3(transform.eulerAngles.x * -1f, 0, 0));
            }
        }
    }
}
