/*
 * Rotates one or two door leaves open when the player, an NPC or a Penelope-tagged object enters
 * the door's trigger, and rotates them shut one second after such an object leaves. A DOOR_STATE
 * given through SetDoorState decides who may pass: CLOSED keeps the player out while NPC and
 * Penelope objects still open the door, and KEYDOOR also requires the Inventory to hold a key for
 * doorID. The trigger handlers, OpenDoor and CloseDoor share is_DoorOpen, so an open door is not
 * reopened and only an open door schedules a close. While the door is open, child colliders other
 * than the one on this object are switched off, and CloseDoor switches them back on.
 */
using UnityEngine;

public class Door : MonoBehaviour
{

    protected SoundManager soundMgr;

    /// <summary>
    /// Set to true only by SetDoorState with KEYDOOR; nothing in this class sets it back to false.
    /// </summary>
    protected bool is_KeyRequired;
    protected bool is_DoorOpen;
    public bool gate;
    [Tooltip("The Sliding Magnitude For Doors.")]
    public Vector3 sliding_magnitude_Vector;
    [Tooltip("The Sliding Magnitude For Doors.")]
    public float Door_Sliding_time = 2f;
    public GameObject LeftDoor_Obj;
    public GameObject RightDoor_Obj;

    private Vector3 openStateLdoor;
    private Vector3 openStateRdoor;
    private Vector3 closeStateLdoor;
    private Vector3 closeStateRdoor;

    public int doorID;

    protected Inventory inventory;

    private DOOR_STATE currentDoorstate;

    // Use this for initialization
    void Start()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        // The open position is the start position plus sliding_magnitude_Vector, e.g. a leaf at
        // (1,0,0) with a vector of (2,0,0) gives (3,0,0).
        openStateLdoor.x = LeftDoor_Obj.transform.position.x + sliding_magnitude_Vector.x;
        openStateLdoor.y = LeftDoor_Obj.transform.position.y + sliding_magnitude_Vector.y;
        openStateLdoor.z = LeftDoor_Obj.transform.position.z + sliding_magnitude_Vector.z;
        closeStateLdoor = LeftDoor_Obj.transform.position;
        // Start needs an object tagged Inventory that carries an Inventory component, or
        // GetComponent is called on null.
        inventory = GameObject.FindGameObjectWithTag(Constant.TAG.INVENTORY).GetComponent<Inventory>();
        is_DoorOpen = false;
    }

    void Update()
    {
    }

    public void OnTriggerEnter(Collider collidingObj)
    {
        if ((!is_DoorOpen && !is_KeyRequired) && ((collidingObj.tag == Constant.TAG.PLAYER && currentDoorstate != DOOR_STATE.CLOSED) || collidingObj.tag == Constant.TAG.NPC || collidingObj.tag == Constant.TAG.Penelope))
        {
            // Cancelling the pending close keeps a re-entry within the one-second delay from
            // shutting the door. Without a key, NPC and Penelope tags open it in any state, while
            // the player is refused only when the state is CLOSED.
            CancelInvoke("CloseDoor");
            OpenDoor();
        }
        else if ((!is_DoorOpen && is_KeyRequired) && (collidingObj.tag == Constant.TAG.PLAYER && currentDoorstate != DOOR_STATE.CLOSED) && inventory.CheckKeyFromInventory(doorID))
        {
            // Key doors open only for the player, only outside the CLOSED state and only when
            // CheckKeyFromInventory(doorID) returns true.
            CancelInvoke("CloseDoor");
            OpenDoor();
        }
    }


    void DisablePopUp()
    {
        GameObject.Find("TempHUD").GetComponent<TemporaryHUD>().DisableImage();
    }

    public void OnTriggerExit(Collider collidingObj)
    {
        if (is_DoorOpen)
        {
            if ((collidingObj.tag == Constant.TAG.PLAYER && currentDoorstate != DOOR_STATE.CLOSED) || (collidingObj.tag == Constant.TAG.NPC || collidingObj.tag == Constant.TAG.Penelope))
            {

                // Each qualifying exit schedules its own close one second later.
                Invoke("CloseDoor", 1f);
            }
        }
    }

    /// <summary>
    /// Opens the door.
    /// Condition  1: For door without key.
    /// Condition  2: For door with key 
    ///  </summary> 
    public virtual void OpenDoor()
    {
        disableColliders();
        if (gate)
        {
            // A gate swings about its local Z axis and an ordinary door about local Y, over one
            // second; the right leaf turns by the negative angle so the two leaves open in
            // opposite directions.
            iTween.RotateTo(LeftDoor_Obj, iTween.Hash("rotation", new Vector3(0, 0, 90), "time", 1f, "islocal", true));
        }
        else
        {
            iTween.RotateTo(LeftDoor_Obj, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 1f, "islocal", true));
        }
        // The right leaf is optional, so single-leaf doors leave RightDoor_Obj unset.
        if (RightDoor_Obj)
        {
            if (gate)
            {
                iTween.RotateTo(RightDoor_Obj, iTween.Hash("rotation", new Vector3(0, 0, -90), "time", 1f, "islocal", true));
            }
            else
            {
                iTween.RotateTo(RightDoor_Obj, iTween.Hash("rotation", new Vector3(0, -90, 0), "time", 1f, "islocal", true));
            }
        }
        is_DoorOpen = true;
    }

    private void disableColliders()
    {
        Collider[] childColliders = GetComponentsInChildren<Collider>();

        foreach (Collider childCollider in childColliders)
        {
            // The collider on this object itself is skipped, since it is the trigger that reports
            // entry and exit.
            if (childCollider.gameObject != gameObject)
            {
                childCollider.enabled = false;
            }
        }
    }
    private void EnableColliders()
    {
        Collider[] childColliders = GetComponentsInChildren<Collider>();

        foreach (Collider childCollider in childColliders)
        {
            if (childCollider.gameObject != gameObject)
            {
                childCollider.enabled = true;
            }
        }
    }
    private void ToggleDoorState()
    {
        if (is_DoorOpen)
        {
            is_DoorOpen = false;
        }
        else
        {
            is_DoorOpen = true;
        }
    }

    public virtual void CloseDoor()
    {
        EnableColliders();
        // The closed pose is local rotation (0,0,0) for both leaves, regardless of the leaves'
        // rotation at start.
        iTween.RotateTo(LeftDoor_Obj, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true));
        if (RightDoor_Obj)
        {
            iTween.RotateTo(RightDoor_Obj, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1f, "islocal", true));
        }
        is_DoorOpen = false;
    }

    public void SetDoorState(DOOR_STATE pState)
    {
        // The stored state is read by both trigger handlers; CLOSED and DEFAULT only store it.
        currentDoorstate = pState;
        switch (pState)
        {
            case DOOR_STATE.CLOSED:
                break;
            case DOOR_STATE.DEFAULT:
                break;
            case DOOR_STATE.KEYDOOR:
                is_KeyRequired = true;
                break;
            default:
                break;
        }
    }
}
