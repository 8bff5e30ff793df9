using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's one scene, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene and the tutorial's first step, and builds its objects as
/// a scene load does: inactive, components added and fields set, then activated.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        Constant.tutorialSteps = 0;
        GameAnalytics.designEvents.Clear();
    }

    protected static GameObject Build(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject built = new GameObject(name, typeof(RectTransform)) { tag = tag };
        built.SetActive(false);
        built.transform.parent = parent;
        return built;
    }

    /// <summary>Adds the component and sets its fields, given as name, value pairs.</summary>
    protected static T Add<T>(GameObject target, params object[] fields) where T : Component =>
        Engine.Set(target.AddComponent<T>(), fields);

    protected static PlayerContoller Player()
    {
        GameObject player = Build("Player", Constant.TAG.PLAYER);
        Add<Collider>(player);
        Add<Controller_3D>(player);
        PlayerContoller control = Add<PlayerContoller>(player);
        Add<Animation_Controller>(player, "animatorController", Add<Animator>(player));
        player.SetActive(true);
        return control;
    }

    protected static Text Hints()
    {
        GameObject hint = Build("Hint", Constant.TAG.HINT);
        Text text = Add<Text>(hint);
        Add<HintManager>(hint, "hintText", text, "hints", Enumerable.Range(0, 8).Select(i => "hint " + i).ToArray());
        hint.SetActive(true);
        return text;
    }

    protected static void Enter(Component player, GameObject trigger) =>
        Engine.TriggerEnter(player.GetComponent<Collider>(), trigger.GetComponent<Collider>());

    protected static void Exit(Component player, GameObject trigger) =>
        Engine.TriggerExit(player.GetComponent<Collider>(), trigger.GetComponent<Collider>());
}
