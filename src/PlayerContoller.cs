using UnityEngine;

public class PlayerContoller : MonoBehaviour
{
    public Controller_3D controller_3D;
    public bool ShouldCameraMovementStop;

    void Awake()
    {
        controller_3D = GetComponent<Controller_3D>();
    }

    /// <summary>
    /// Starts the action of the checkpoint the player walks into.
    /// </summary>
    void OnTriggerEnter(Collider collidingObj)
    {
        CheckPoint checkPoint = collidingObj.GetComponent<CheckPoint>();
        if (checkPoint)
        {
            checkPoint.PerformAction();
        }
    }

    public void StopCameraTilt()
    {
        ShouldCameraMovementStop = true;
    }

    public void ResumeCameraTile()
    {
        ShouldCameraMovementStop = false;
    }

    /// <summary>
    /// Gives the controls back after a checkpoint's action and frees the camera.
    /// </summary>
    public void EndCheckPointAction()
    {
        controller_3D.isAutoControled = false;
        ShouldCameraMovementStop = false;
    }
}
