// The project's start: plays the Level 1 tutorial on the engine stand-in. It does the host's part
// only, as Unity would with the level's scene: builds the objects from the game's components, sends
// the trigger contacts where the player walks, and steps the frames for each script's waits.
using System;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

// Every object Make builds sits under this root; it starts off because Engine.Awaken skips objects
// not active in the hierarchy, so no Awake runs before Engine.Set has filled the fields.
GameObject level = new GameObject("Level1");
level.SetActive(false);

GameObject hint = Make("Hint", Constant.TAG.HINT);
Text hintText = hint.AddComponent<Text>();
// HintManager shows hints[Constant.tutorialSteps] and each UpdateHint moves one entry on, so these
// seven strings must follow the tutorial's steps in order.
Engine.Set(hint.AddComponent<HintManager>(), "hintText", hintText, "hints", new[] { "Walk to the arrow.", "Look around.", "Walk on.",
    "Keep away from the guard.", "The CCTV camera watches this way.", "Walk to the door mat.", "Tap the door mat." });
GameObject sound = Make("Sound");
// effectClips is indexed by (int)SoundEfect, so typing sits at 0 for TYPING and checkpoint at 1
// for CHECKPOINT.
Engine.Set(sound.AddComponent<SoundManager>(), "effectSource", sound.AddComponent<AudioSource>(), "alarmSource", sound.AddComponent<AudioSource>(),
    "effectClips", new[] { new AudioClip { name = "typing" }, new AudioClip { name = "checkpoint" } });
Make("Game").AddComponent<GameManager>();
// Key ID 1 matches the doorID that MakeDoor gives the key door below.
Make("Inventory", Constant.TAG.INVENTORY).AddComponent<Inventory>().keyIDs.Add(1);
GameObject hud = Make("HUD", Constant.TAG.HUD);
Engine.Set(hud.AddComponent<HUD>(), "HUD_Items", Make("Controls", parent: hud.transform));

GameObject player = Make("Player", Constant.TAG.PLAYER);
Collider playerCollider = player.AddComponent<Collider>();
player.AddComponent<Controller_3D>();
PlayerContoller control = player.AddComponent<PlayerContoller>();
Engine.Set(player.AddComponent<Animation_Controller>(), "animatorController", player.AddComponent<Animator>());
Make("Finger", parent: Make("Hand", Constant.TAG.Level1TutorialHand).transform).AddComponent<TutorialHandMovement>();

GameObject doors = Make("Doors", Constant.TAG.DOORMANAGER);
Door keyDoor = MakeDoor("Key door", 1), openDoor = MakeDoor("Open door", 2);
// envDoors lists the key door, then the open door, the same order as the states later passed to
// setDoorState.
DoorManager doorManager = Engine.Set(doors.AddComponent<DoorManager>(), "envDoors", new[] { keyDoor, openDoor });

GameObject complete = Make("Level complete", active: false);
complete.transform.position = new Vector3(3, 1, 40);
GameObject levelEnd = Trigger("Level end", true);
// Engine.Contact drops contacts while either collider is off, so the level end answers the player
// only once this collider is turned on; the door mat's script is handed it as matCollider.
levelEnd.GetComponent<Collider>().enabled = false;
Engine.Set(levelEnd.AddComponent<Level1CheckPoint>(), "levelComplete", complete);
// Steps are built from last to first because each script is given the next step's object; every
// step after the controls starts off or with its collider off, and Engine.Contact ignores inactive
// objects.
GameObject doorMat = Trigger("Door mat", false);
Engine.Set(doorMat.AddComponent<TriggerForDoorMat>(), "matCollider", levelEnd.GetComponent<Collider>(), "UI", Make("Door mat UI", active: false));
GameObject cctv = Trigger("CCTV", false);
Engine.Set(cctv.AddComponent<TriggerForCCTV>(), "nextObj", doorMat, "currentObj", cctv, "camForCCTVView", Make("CCTV camera", active: false));
Transform wayPoint = Make("Way point").transform;
wayPoint.position = new Vector3(5, 0, 10);
WayPointMovement guard = Engine.Set(Make("Guard").AddComponent<WayPointMovement>(), "wayPoints", new[] { wayPoint, Make("Guard post").transform });
// Engine updates only enabled scripts, so the guard stands still until it is enabled; its
// activation trigger holds it as npc_Guard.
guard.enabled = false;
GameObject guardActivation = Trigger("Guard activation", false);
Engine.Set(guardActivation.AddComponent<TriggerForGuardActivation>(), "nextObj", cctv, "npc_Guard", guard);
GameObject firstView = Make("First view", active: false);
Engine.Set(firstView.AddComponent<VisibilityTrigger>(), "setPlayerFree", true, "currentObj", firstView, "nextObj", guardActivation, "invokeTime", 1f);
GameObject controls = Trigger("Controls", true);
Engine.Set(controls.AddComponent<TriggerForControls>(), "currentCheckPoint", controls, "nextCheckPoint", firstView);

level.SetActive(true);
doorManager.setDoorState(new[] { DOOR_STATE.KEYDOOR, DOOR_STATE.DEFAULT });
// Count of design events already printed; Report prints only those after it.
int logged = 0;
// One frame runs Start for every running script, so the first hint is shown before the first
// Report.
Engine.Step(0.02f);
Report("Start");
// A wait of 0 rounds to no frames, so the report follows the contact at once.
Reach(controls, 0, "Step 1, controls");
Engine.BecameVisible(firstView);
Engine.Run(1.1f);
Report("Step 2, first view");
Reach(guardActivation, 1.6f, "Step 3, guard");
Pass(openDoor);
// Engine.Run rounds each wait to whole 0.02 s frames: 4.1 s gives 205 frames.
Reach(cctv, 4.1f, "Step 4, CCTV");
Reach(doorMat, 0.6f, "Step 5, door mat");
Pass(keyDoor);
Reach(levelEnd, 3.1f, "Step 6, level end");
if (complete.activeSelf)
    Console.WriteLine("Level 1 complete.");

GameObject Make(string name, string tag = "Untagged", bool active = true, Transform parent = null)
{
    GameObject made = new GameObject(name) { tag = tag };
    made.SetActive(active);
    made.transform.parent = parent ?? level.transform;
    return made;
}

GameObject Trigger(string name, bool active)
{
    GameObject trigger = Make(name, active: active);
    trigger.AddComponent<Collider>();
    return trigger;
}

Door MakeDoor(string name, int id)
{
    GameObject door = Trigger(name, true);
    // MakeDoor reads doors, so it can run only after doors is assigned above.
    door.transform.parent = doors.transform;
    GameObject leaf = Make(name + " leaf", parent: door.transform);
    leaf.AddComponent<Collider>();
    // The leaf is a child with its own collider; Pass reads its turn, while contacts go to the
    // door's own collider.
    return Engine.Set(door.AddComponent<Door>(), "LeftDoor_Obj", leaf, "doorID", id);
}

/// <summary>The player walks into the trigger; the frames run for the step's wait.</summary>
void Reach(GameObject trigger, float wait, string step)
{
    Engine.TriggerEnter(playerCollider, trigger.GetComponent<Collider>());
    Engine.Run(wait);
    Report(step);
}

void Report(string step)
{
    Console.WriteLine($"{step}: hint \"{hintText.text}\"; events [{string.Join(", ", GameAnalytics.designEvents.Skip(logged))}]; controls {(control.controller_3D.isAutoControled ? "taken" : "free")}");
    logged = GameAnalytics.designEvents.Count;
}

void Pass(Door door)
{
    Engine.TriggerEnter(playerCollider, door.GetComponent<Collider>());
    Engine.Run(1.1f);
    // Turned more than 45 degrees about y after 55 frames of 0.02 s counts as open.
    Console.WriteLine($"{door.gameObject.name}: {(door.LeftDoor_Obj.transform.localEulerAngles.y > 45 ? "opens" : "stays shut")} as the player walks through");
    Engine.TriggerExit(playerCollider, door.GetComponent<Collider>());
    Engine.Run(2.1f);
}
