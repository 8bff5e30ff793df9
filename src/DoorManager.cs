/*
 * Applies door states by array position and opens a door by its 1-based ID, so doorID 1 opens
 * envDoors[0].
 */
using UnityEngine;

public class DoorManager : MonoBehaviour {

	public Door[] envDoors;


	public void setDoorState(DOOR_STATE[] pDoorState)
	{
		for (int i=0; i<pDoorState.Length; i++)
		{
			envDoors[i].SetDoorState(pDoorState[i]);
		}
	}

    public void OpenSpecificDoor(int doorID) {
        envDoors[doorID-1].OpenDoor();
    }
}
