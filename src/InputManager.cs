/*
 * Drives the player's current animal from the keyboard axes and the space key, and turns a
 * temporary form back into the previous animal once a timer runs out. The component starts
 * disabled and only updates between the GameStart and Pause events; Pause and Resume together keep
 * paused time out of that timer. Update feeds TranslatePlayer, RotatePlayer and UpwardForce, which
 * share _ePlayerStatus: a die status blocks all three, and idle turns to running on the first move
 * or turn. While the player runs as a goat, a short forward raycast raises popups for whatever it
 * meets.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public ePlayerStatus _ePlayerStatus;
    public Transform _AnimalObj;
    public Transform _PreviousObject;
    public Transform _MainCamera;
    public Transform _RayObject;
    public static InputManager instance;

    /// <summary>
    /// Cleared in Start and whenever TranslatePlayer sees the speed change by 0.1 or more.
    /// </summary>
    public bool isGotAnimationChanged;

    public bool mbIsCooldeWall;

    /// <summary>
    /// Set by UpwardForce so only one jump happens until ChangeUpwarDForceCondition(false) re-arms
    /// it.
    /// </summary>
    public bool mbIsUpWardForceGiven;

    /// <summary>
    /// Last speed that differed from the one before it by at least 0.1; smaller changes leave it as
    /// it is.
    /// </summary>
    float mfpreviousSpeed;

    Ray mray;

    Vector3 mVcameraDefaultPosition;

    public bool _isTimeStart;

    public float _StartTime;
    float mfWatingTime;
    /// <summary>
    /// Time.time when Pause ran; Resume subtracts it to measure the pause.
    /// </summary>
    float mfPuseStartTime;
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Starts disabled so Update reads no input until the GameStart event enables it.
        enabled = false;
        isGotAnimationChanged = false;
        mVcameraDefaultPosition = _MainCamera.transform.position;
        EventManager.GameStart += GameStart;
        EventManager.Pause += Pause;
        EventManager.Resume += Resume;
    }

    int miHumanCount;
    /// <summary>
    /// Name of the last collider that raised a popup; seeing the same name again raises none. It is
    /// shared by all tags, so only a change of name counts.
    /// </summary>
    string msPreviousName;
    // Update is called once per frame
    void Update()
    {

        // A reading of exactly zero skips this block, so nothing here touches the velocity;
        // readings under 0.1 in size are a dead zone that stops the animal through
        // TranslatePlayer(0).
        if (Input.GetAxis("Vertical") != 0)
        {
            if (Mathf.Abs(Input.GetAxis("Vertical")) >= 0.1f)
            {
                // Speed is tuned to one frame at GameManager's 60 a second, whatever the frame
                // rate, and follows the time scale: full forward (1.0) gives 7 / 60, which
                // TranslatePlayer then multiplies by 30.
                TranslatePlayer(7f / 60f * Time.timeScale * Input.GetAxis("Vertical"));

            }
            else
            {
                TranslatePlayer(0);
            }

        }
        if (Input.GetKeyDown("space"))
        {
            UpwardForce();

        }
        // Turning needs a current animal; the new yaw goes through RotatePlayer, which ignores it
        // when dead.
        if (Input.GetAxis("Horizontal") != 0 && _AnimalObj != null)
        {
            Vector3 v = _AnimalObj.eulerAngles;
            // Rad2Deg converts radians to degrees, so full turn input rotates about 28.6 degrees
            // per second.
            v.y += Mathf.Rad2Deg * Input.GetAxis("Horizontal") * Time.deltaTime * 0.5f;
            RotatePlayer(v);
        }
        // The popups below run only while running as a goat, so standing idle in front of someone
        // shows nothing.
        if (_ePlayerStatus == ePlayerStatus.running)
        {
            if (_AnimalObj != null)
            {
                if (_AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT)//means player is goat so show text
                {
                    mray = new Ray(_RayObject.position, _RayObject.forward); 
                    RaycastHit _hit;
                    // The ray reaches 2 units from _RayObject; any hit on a person tag plays goat
                    // animation 7.
                    if (Physics.Raycast(mray, out _hit, 2))
                    {
                        
                        if (_hit.collider.tag == "girl" || _hit.collider.tag == "player" || _hit.collider.tag == "cheerLeader" || _hit.collider.tag == "ppl")
                        {
                            GameManager.instance.PlayGoatAnimation(7);
                        }
                    }
                    RaycastHit _hit1;
                    if (Physics.Raycast(mray, out _hit1, 2))
                    {
                        if (_hit1.collider.tag == "girl" || _hit1.collider.tag == "player" || _hit1.collider.tag == "ppl")
                        {
                            if (msPreviousName == _hit1.collider.name)
                            {
                                // return leaves Update entirely, so while the ray stays on the
                                // same collider the transformation timer below is not checked that
                                // frame.
                                return;
                            }
                            else
                            {
                                msPreviousName = _hit1.collider.name;
                            }
                            // The first new person gives one message and each later one the other;
                            // the count is only ever raised.
                            miHumanCount++;
                            if (miHumanCount == 1)
                            {
                                PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "Baahaa ! Baahaa !\nPuny Humans Insight");
                            }

                            else if (miHumanCount >= 2)
                            {
                                PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "Baahaa ! Baahaa !\n1 More Puny Human");
                            }
                        }

                        if (_hit1.collider.tag == "cheerLeader")
                        {
                            if (msPreviousName == _hit1.collider.name)
                            {
                                return;
                            }
                            else
                            {
                                msPreviousName = _hit1.collider.name;
                            }
                            PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "Baahaa ! Baahaa !\nCheerLeaders !");
                        }
                        if (_hit1.collider.tag == "animal")
                        {
                            if (msPreviousName == _hit1.collider.name)
                            {
                                return;
                            }
                            else
                            {
                                msPreviousName = _hit1.collider.name;
                            }
                            PopupManger.instance.CreatePopUp(PopUpType.MsgPopUp, "Baahaa ! Baahaa !\nFinally one of My Kind !\nShe is So Beautiful !!");
                        }
                    }
                   // Draws 5 units for the editor view, longer than the 2 the raycasts test.
                   Debug.DrawRay( mray.origin, 5f*_RayObject.forward, Color.red);
                }
            }
        }
        if (_isTimeStart)
        {
            // Elapsed time since _StartTime, which Resume moves on by each pause, so no pause
            // counts; mfWatingTime stays at the 0 that GameStart sets.
            if (Time.time - _StartTime - mfWatingTime >= GameManager.instance._OtherAnimalTime)
            {
                // With _PreviousObject unset the timer keeps expiring every frame, _isTimeStart
                // stays true and nothing changes.
                if (_PreviousObject != null)
                {
                    Debug.Log("changed");

                    // Checked before the swap, while _AnimalObj still holds the expiring form.
                    if (_AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.CAR) {
                        GameManager.instance.ObjectiveCompleted(eObjectiveType.PlayCar);
                    }
                    Transform mTemp = _AnimalObj;
                    _AnimalObj = _PreviousObject;
                    // The restored animal keeps its own height but takes the expiring form's x, z
                    // and facing, so it appears where the player was.
                    Vector3 mvPrevpos= _AnimalObj.position;
                    mvPrevpos.x = mTemp.position.x;
                    mvPrevpos.z = mTemp.position.z;
                    _AnimalObj.position = mvPrevpos;
                    _AnimalObj.eulerAngles = mTemp.eulerAngles;
                    _AnimalObj.gameObject.SetActive(true);
                    GameManager.instance._AnimalObj = _PreviousObject.gameObject;
                    // The camera goes to a fixed offset, 1.41 up and 3.11 behind the restored
                    // animal, not back to where it started.
                    _MainCamera.transform.parent = _AnimalObj;
                    _MainCamera.transform.localPosition = new Vector3(0, 1.41f, -3.11f);
                    _MainCamera.transform.localEulerAngles = Vector3.zero;
                  

                    // The camera is moved off first; destroying an object also destroys its
                    // children.
                    Destroy(mTemp.gameObject);
                    _isTimeStart = false;
                    // Picks the animation to match the status carried over, so a running player
                    // keeps running.
                    if (_ePlayerStatus == ePlayerStatus.running)
                    {
                        GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
                    }
                    else if (_ePlayerStatus == ePlayerStatus.idle)
                    {
                        GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.IDLE);
                    }
                }
            }
        }
    }

    void GameStart()
    {
        enabled = true;
        mfWatingTime = 0;
        _ePlayerStatus = ePlayerStatus.idle;
    }

    void Pause()
    {
        enabled = false;
        mfPuseStartTime= Time.time;
    }
    void Resume()
    {
        enabled = true;
        // Moves the transformation timer's start on by this pause, so the timer excludes it.
        _StartTime += Time.time - mfPuseStartTime;
    }

    public void RotatePlayer(Vector3 pvAngle)
    {
        // A dead player can't turn; the same guard opens TranslatePlayer and UpwardForce.
        if (_ePlayerStatus == ePlayerStatus.die)
        {
            return;
        }
        if (_AnimalObj != null)
        {

            if (_AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.CAR)
            {
                _AnimalObj.eulerAngles = pvAngle;
            }
            else
            {
                _AnimalObj.eulerAngles = pvAngle;
            }

            // Turning alone counts as moving and switches idle to running; only goats and wolves
            // get the running animation.
            if (_ePlayerStatus == ePlayerStatus.idle)
            {
                _ePlayerStatus = ePlayerStatus.running;
                if (instance._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT || instance._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
                {
                    GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
                }
            }
        }
    }


    public void TranslatePlayer(float mfSpeed)
    {
        if (_ePlayerStatus == ePlayerStatus.die)
        {
            return;
        }
        // From full forward (0.117) to full back (-0.117) differs by 0.233 and counts; to half
        // forward (0.058) differs by 0.058 and doesn't.
        if (Mathf.Abs(mfSpeed - mfpreviousSpeed) >= 0.1f)
        {
            mfpreviousSpeed = mfSpeed;
            isGotAnimationChanged = false;
        }
        if (_AnimalObj != null)
        {
            // Sets the speed along forward and keeps the world vertical speed, applied along the
            // animal's up axis. Full forward at time scale 1 gives 30 × 7/60 = 3.5 units a second.
            _AnimalObj.rigidbody.velocity = 30f * mfSpeed * _AnimalObj.forward + _AnimalObj.rigidbody.velocity.y * _AnimalObj.up;
            if (_ePlayerStatus == ePlayerStatus.idle)
            {
                _ePlayerStatus = ePlayerStatus.running;
                if (instance._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.GOAT || instance._AnimalObj.GetComponent<AnimalHandler>()._eAnimalType == eAnimalType.WOLF)
                {
                    GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
                }
            }
            // Checked after the idle-to-running switch, so a zero speed always ends idle; it also
            // zeroes vertical speed and plays the idle animation whatever the animal type.
            if (mfSpeed == 0)
            {
                _AnimalObj.rigidbody.velocity = Vector3.zero;
                _ePlayerStatus = ePlayerStatus.idle;
                GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.IDLE);
            }
        }
    }
    public void  UpwardForce()
    {
        if (_ePlayerStatus == ePlayerStatus.die)
        {
            return;
        }
        if (_AnimalObj != null)
        {
            if (!mbIsUpWardForceGiven)
            {
                // Jumping from idle plays the running animation but leaves the status idle.
                if (_ePlayerStatus == ePlayerStatus.idle)
                {
                    GameManager.instance.PlayGoatAnimation((int)eGoatAnimation.RUNNING);
                }
                // Forward boost is five times the speed along forward, whichever way the animal
                // faces.
                _AnimalObj.rigidbody.velocity = 3f * _AnimalObj.up + 5f * Vector3.Dot(_AnimalObj.rigidbody.velocity, _AnimalObj.forward) * _AnimalObj.forward;
                // Clears the animal's ground contact flag as it leaves; from a forward speed of
                // 3.5 the velocity above is 17.5 forward plus 3 up, with sideways and earlier
                // vertical speed dropped.
                _AnimalObj.GetComponent<AnimalHandler>().mbIsGroundCollide = false;
                mbIsUpWardForceGiven = true;
            }
        }
    }
    /// <summary>
    /// Passing false re-arms the jump; true blocks it.
    /// </summary>
    public void ChangeUpwarDForceCondition(bool pbCondition)
    {
        mbIsUpWardForceGiven = pbCondition;
    }
}
