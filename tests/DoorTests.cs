/*
 * Drives Door and DoorManager with trigger contacts and stepped time. Each door is a tagged object
 * with a collider and one child leaf that has its own collider, and the tests read the leaf's
 * local turn about Y to tell open (90) from shut (0). The constructor builds the inventory, whose
 * key ids the keyed-door test fills, and the player.
 */
using UnityEngine;
using Xunit;

public class DoorTests : SceneTest
{
    readonly Inventory inventory;
    readonly PlayerContoller player;

    public DoorTests()
    {
        GameObject bag = Build("Inventory", Constant.TAG.INVENTORY);
        inventory = Add<Inventory>(bag);
        bag.SetActive(true);
        player = Player();
    }

    static Door MakeDoor(int id)
    {
        GameObject door = Build("Door " + id, Constant.TAG.DOOR);
        Add<Collider>(door);
        // The leaf is a child of the door and is passed to Door as LeftDoor_Obj. Its collider is
        // what the tests watch being switched off while the door is open.
        GameObject leaf = Build("Leaf", parent: door.transform);
        Add<Collider>(leaf);
        leaf.SetActive(true);
        // Fields are given as name, value pairs: LeftDoor_Obj gets the leaf and doorID gets the id
        // that DoorManager.OpenSpecificDoor looks up.
        Door made = Add<Door>(door, "LeftDoor_Obj", leaf, "doorID", id);
        door.SetActive(true);
        return made;
    }

    static GameObject MakeNpc()
    {
        GameObject npc = Build("Npc", Constant.TAG.NPC);
        Add<Collider>(npc);
        npc.SetActive(true);
        return npc;
    }

    /// <summary>The left leaf's turn about Y, in -180..180.</summary>
    static float Swing(Door door) => (door.LeftDoor_Obj.transform.localEulerAngles.y + 180) % 360 - 180;

    [Fact]
    public void DoorOpensForThePlayerAndClosesASecondAfterTheyLeave()
    {
        Door door = MakeDoor(1);
        // One 0.02 s frame runs before any contact, as the tutorial tests' Trigger<T> does.
        Engine.Step(0.02f);
        Enter(player, door.gameObject);
        // By 1.1 s after the player enters, the leaf stands at 90 within the tolerance of 1
        // degree.
        Engine.Run(1.1f);
        Assert.Equal(90, Swing(door), 1);
        // The open leaf's collider is off, so it no longer blocks the way.
        Assert.False(door.LeftDoor_Obj.GetComponent<Collider>().enabled);

        Exit(player, door.gameObject);
        // Up to 0.9 s after the exit the leaf has not turned back.
        Engine.Run(0.9f);
        Assert.Equal(90, Swing(door), 1);
        // By 2.1 s after the exit the leaf is back at 0 and its collider is on again.
        Engine.Run(1.2f);
        Assert.Equal(0, Swing(door), 1);
        Assert.True(door.LeftDoor_Obj.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void DoorReopenedByThePlayerIsNotClosedByAnEarlierExit()
    {
        Door door = MakeDoor(1);
        GameObject npc = MakeNpc();
        Engine.Step(0.02f);
        Enter(npc.transform, door.gameObject);
        Enter(player, door.gameObject);
        Engine.Run(1.1f);
        Exit(npc.transform, door.gameObject);
        Engine.Run(0.5f);
        Exit(player, door.gameObject);
        Engine.Run(0.6f);
        // At 2.2 s the close set off by the NPC's exit at 1.1 s has begun, so the leaf's collider
        // is on again.
        Assert.True(door.LeftDoor_Obj.GetComponent<Collider>().enabled);

        // The player's exit at 1.6 s asked for a close too; entering again now must not be undone
        // by it, so after 1.5 s the leaf still stands open.
        Enter(player, door.gameObject);
        Engine.Run(1.5f);
        Assert.Equal(90, Swing(door), 1);
    }

    [Fact]
    public void DoorManagerSetsEachDoorsStateAndOpensADoorById()
    {
        Door first = MakeDoor(1), second = MakeDoor(2);
        GameObject doors = Build("Doors", Constant.TAG.DOORMANAGER);
        DoorManager manager = Add<DoorManager>(doors, "envDoors", new[] { first, second });
        doors.SetActive(true);
        Engine.Step(0.02f);
        // States are given in envDoors order: the first door is CLOSED and the second is KEYDOOR,
        // while the inventory holds no keys.
        manager.setDoorState(new[] { DOOR_STATE.CLOSED, DOOR_STATE.KEYDOOR });
        Enter(player, first.gameObject);
        Enter(player, second.gameObject);
        Engine.Run(1.1f);
        // Neither door opens for the player: one is closed and the other needs a key.
        Assert.Equal(0, Swing(first), 1);
        Assert.Equal(0, Swing(second), 1);

        // Id 1 is the first door, which opens even though its state is CLOSED. The keyed second
        // door stays shut.
        manager.OpenSpecificDoor(1);
        Engine.Run(1.1f);
        Assert.Equal(90, Swing(first), 1);
        Assert.Equal(0, Swing(second), 1);
    }

    [Fact]
    public void ClosedDoorKeepsThePlayerOutButLetsAnNpcThrough()
    {
        Door door = MakeDoor(1);
        GameObject npc = MakeNpc();
        // The state is set while the door is active but before its first frame and any contact.
        door.SetDoorState(DOOR_STATE.CLOSED);
        Engine.Step(0.02f);
        Enter(player, door.gameObject);
        Engine.Run(1.1f);
        Assert.Equal(0, Swing(door), 1);

        // The same closed door opens for an NPC.
        Enter(npc.transform, door.gameObject);
        Engine.Run(1.1f);
        Assert.Equal(90, Swing(door), 1);
    }

    [Fact]
    public void KeyedDoorOpensOnlyWhenTheInventoryHoldsItsKey()
    {
        Door door = MakeDoor(7);
        door.SetDoorState(DOOR_STATE.KEYDOOR);
        // Key 3 does not match door 7, so the first entry leaves it shut.
        inventory.keyIDs.Add(3);
        Engine.Step(0.02f);
        Enter(player, door.gameObject);
        Engine.Run(1.1f);
        Assert.Equal(0, Swing(door), 1);

        // With key 7 held, the player enters again and the door opens.
        inventory.keyIDs.Add(7);
        Enter(player, door.gameObject);
        Engine.Run(1.1f);
        Assert.Equal(90, Swing(door), 1);
    }
}
